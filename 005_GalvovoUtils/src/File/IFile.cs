namespace Galvovo.Utils.File
{
	/// <summary>
	/// Interfaccia dei tipi di File usati nell'ambiente applicativo.
	/// Definisce i metodi da utilizzare per apertura di stream lettura/scritura.
	/// </summary>
	public interface IFile
    {
		///<summary>
		///Apertura della Lettura di un File
		///</summary>
		void StartRead();
		///<summary>
		///Chiusura della Lettura di un File
		///</summary>
		void StopRead();
		///<summary>
		///Lettura di un dato da un File
		///</summary>
		object Read();
	}
}
