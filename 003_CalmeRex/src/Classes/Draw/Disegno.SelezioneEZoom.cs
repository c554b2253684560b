/*
 * Handles the Disegno control's drawing work: starting a DXF import, clearing, saving and
 * restoring the selection, converting points between user units and drawing units, zooming,
 * drawing the sheet border, selecting by layer tag, printing through a PrintWrapper, changing
 * z-order or layer, and attaching Articoli products to drawn objects. Nearly every method works by
 * setting mdisegno.Current and then reading or writing that object's properties and tags, so
 * Current is changed as a side effect. SalvaSelezione pushes a list of handles onto handleList and
 * RipristinaSelezione pops the newest one, so each restore needs an earlier save. The conversions
 * scale by unita and ratio, and they flip Y against dimensioneFoglio.Height.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using BTIS.MetaDraw;
using SelvaTec.XmlEngine;
using SelvaTec.SecurityEngine;

using CalmeRex.Forms;
using CalmeRex.Classes.Utils;
using CalmeRex.Classes.Layers;
using CalmeRex.DBInterface;


namespace CalmeRex.Classes.Draw
{
	public partial class Disegno : UserControl
	{
		#region Funzioni pubbliche
		#region DXF

		/// <summary>
		/// Lets the user pick one DXF file and runs the import form on it. On success it stores the
		/// DXF size and switches Azione to DXF insertion, so the next placement drops the file. On
		/// failure it deletes sDxfFullPath, but only when that path is a Temp.dxf in the project
		/// directory or the executable directory.
		/// </summary>
		public void ApriDXF()
		{
			OpenFileDialog filedialog = new OpenFileDialog();
			filedialog.Filter = ProgramHub.LanguageItem("FiltriFile.dxf:filtro");
			filedialog.Multiselect = false;

			using (OpenFileDialog myDialog = filedialog)
			{
				if (myDialog.ShowDialog(this) == DialogResult.OK && myDialog.FileName.Length > 0)
				{
					using (FormImportDXF formImp = new FormImportDXF(myDialog.FileName))
					{
						// Ok is read twice: before ShowDialog, so the form is shown only when Ok
						// is already true after construction, and after it, to get the user's
						// outcome.
						if (formImp.Ok)
						{
							formImp.ShowDialog(this);
						}
						if (formImp.Ok)
						{
							DimensioniOggettoDaInserire = formImp.DxfSize;
                            Azione = MDAzioneDisegno.MDAD_InsertDxf;
						}
						else if ((ProgramHub.ProgettoCorrente != null && sDxfFullPath.Equals(ProgramHub.ProgettoCorrente.Directory + "\\Temp.dxf") || sDxfFullPath.Equals(ProgramHub.PathEseguibile + "\\Temp.dxf")))
						{
							// In the condition above, && binds tighter than ||, so the project
							// test guards only the first Equals; a Temp.dxf in the executable
							// directory matches even when there is no current project.
							TextUtils.bDeleteFile(sDxfFullPath);
						}
					}
				}
			}
			// The edit picture options are reset after the dialog, whatever its outcome.
			mdisegno.PictureOptions = (PictureFlags)(PictureFlags.PF_DefaultEdit);
		}
		#endregion
		#region Selezione

		/// <summary>
		/// Runs FindObjectTags for each non-null, non-empty ID and keeps mdisegno.Current whenever
		/// the search returns 1. IDs that are empty or not found are skipped, so the result can be
		/// shorter than the input. The caller's current handle is saved first and put back at the
		/// end.
		/// </summary>
		private ArrayList alGetHandlesFromID(ArrayList alListaId)
		{
			ArrayList al = new ArrayList();
			ObjHandle ohOldObject = mdisegno.Current;
			foreach (string sId in alListaId)
			{
				if (sId != null && !sId.Equals(""))
				{
					if (mdisegno.FindObjectTags("ID", sId, (FindTagsFlags)4096) == 1)
					{
						al.Add(mdisegno.Current);
					}
				}
			}
			mdisegno.Current = ohOldObject;
			return al;
		}

		/// <summary>
		/// Horizontal flip maps to ED_FLIPRIGHT and vertical flip to ED_FLIPDOWN; MDT_Null and
		/// every other transform do nothing. For each handle, TextTransform applies the action to
		/// the texts it holds, and Current is then put back on that handle, because the group walk
		/// leaves it on another object.
		/// </summary>
		private void RestoreText(MDTransform _trasformazione, ArrayList alSelHandles)
		{
			bool bEsegui = false;
			Actions oRequiredAct = (Actions)0;
			switch (_trasformazione)
			{
				case MDTransform.MDT_Null:
					bEsegui = false;
					break;

				case MDTransform.MDT_FlipHorizontal:
					oRequiredAct = Actions.ED_FLIPRIGHT;
					bEsegui = true;
					break;

				case MDTransform.MDT_FlipVertical:
					oRequiredAct = Actions.ED_FLIPDOWN;
					bEsegui = true;
					break;

				default:
					bEsegui = false;
					break;
			}
			if (bEsegui)
			{
				foreach (ObjHandle oHandle in alSelHandles)
				{
					TextTransform(oHandle, oRequiredAct);
					mdisegno.Current = oHandle;
				}
			}
		}
		/// <summary>
		/// Applies oRequiredAct to ohCurrent when it is a text, or recursively to each member when
		/// it is a group, so texts nested at any depth are reached. A zero handle is ignored, and
		/// objects of other types are left untouched.
		/// </summary>
		private void TextTransform(ObjHandle ohCurrent, Actions oRequiredAct)
		{
			mdisegno.Current = ohCurrent;
			if (mdisegno.Current != (ObjHandle)0)
			{
				///Verifica che la selezione corrente non sia un gruppo
				if (mdisegno.ObjType == ObjectTypes.OB_GROUP)
				{
					///Seleziona l'ultimo oggetto nel gruppo
					mdisegno.ObjMove((ObjMove)6);
					///Salva l'handle oggetto corrente
					ObjHandle ohStartPos = mdisegno.Current;
					///Seleziona di nuovo l'oggetto corrente
					mdisegno.Current = ohCurrent;
					///Seleziona il primo oggetto nel gruppo
					mdisegno.ObjMove((ObjMove)5);
					// The walk ends when Current becomes zero, or when it equals the saved
					// ohStartPos after a member has been processed.
					while (mdisegno.Current != (ObjHandle)0)
					{
						///Applica la funzione ricorsiva per ogni oggetto del gruppo
						TextTransform(mdisegno.Current, oRequiredAct);
						///Se l'handle corrente è uguale all'ultimo oggetto del gruppo, esce
						if (mdisegno.Current == ohStartPos)
						{
							break;
						}
						mdisegno.ObjMove(ObjMove.OM_NEXT);
					}
					// Groups return here, so the text check below runs only for objects that are
					// not groups.
					return;
				}
				if (mdisegno.ObjType == ObjectTypes.OB_TEXT)
				{
					mdisegno.Action(oRequiredAct);
				}
			}
		}
		#endregion

		#region Margini/squadratura

		/// <summary>
		/// Parses the first four semicolon-separated values and scales each by unita and ratio,
		/// truncating to int. With unita 100 and ratio 1, "10;10;5;5" gives {1000, 1000, 500, 500}.
		/// Fewer than four parts throws IndexOutOfRangeException, and any extra parts are ignored.
		/// </summary>
		private int[] ConvertiStringaMargini(string _margini)
		{
			string[] str = _margini.Split(';');

			return new int[]{
				(int)(Convert.ToDouble(str[0])  * unita * ratio),
				(int)(Convert.ToDouble(str[1])  * unita * ratio),
				(int)(Convert.ToDouble(str[2])  * unita * ratio),
				(int)(Convert.ToDouble(str[3])  * unita * ratio)
			};
		}

		#endregion

		#region Selezione
		/// <summary>
		/// Deselects each object counted in the current shape and clears ObjOpened on polygons and
		/// polylines. It then hides the properties panel and turns grid alignment back on.
		/// </summary>
		public void SvuotaSelezione()
		{
			// A zero current handle is replaced before counting, because the count and the walk
			// below start from Current.
			if (mdisegno.Current == (ObjHandle)0)
			{
				mdisegno.Current = (ObjHandle)5;
			}

			int iShape = mdisegno.get_ObjCount(ObjHandle.CURRENT_SHAPE);

			mdisegno.ObjMove((ObjMove)10);

			// The loop runs exactly iShape steps, a count read before the walk starts, so it does
			// not rely on the walk reaching a zero handle.
			for (int i = 0; i < iShape; i++)
			{
				if (mdisegno.ObjType == ObjectTypes.OB_POLYGON ||
					mdisegno.ObjType == ObjectTypes.OB_POLYLINE)
				{
					if (mdisegno.ObjOpened)
					{
						mdisegno.ObjOpened = false;
					}
				}
				mdisegno.ObjSelected = false;
				mdisegno.ObjMove((ObjMove)7);
			}

			ProgramHub.NascondiProprieta();

			mdisegno.GridAlign = true;
		}

		/// <summary>
		/// Pushes a new list onto handleList, makes it currentHandleList and fills it with the
		/// handles walked in the current shape, then returns how many it stored. Nested calls stack
		/// up, and each one is undone by one RipristinaSelezione.
		/// </summary>
		private int SalvaSelezione()
		{
			handleList.Add(new ArrayList());
			currentHandleList = (ArrayList)handleList[handleList.Count - 1];

			if (mdisegno.Current == (ObjHandle)0)
			{
				mdisegno.Current = (ObjHandle)5;
			}

			int iShape = mdisegno.get_ObjCount(ObjHandle.CURRENT_SHAPE);

			mdisegno.ObjMove((ObjMove)10);
			for (int i = 0; i < iShape; i++)
			{
				currentHandleList.Add(mdisegno.Current);
				mdisegno.ObjMove((ObjMove)7);
			}
			return iShape;
		}

		/// <summary>
		/// Takes the newest saved list, selects each stored non-zero handle again, removes the list
		/// and points currentHandleList at the previous list if there is one. With an empty
		/// handleList the index is -1 and ArrayList throws, so a SalvaSelezione must come first.
		/// </summary>
		private void RipristinaSelezione()
		{
			currentHandleList = (ArrayList)handleList[handleList.Count - 1];
			for (int i = 0; i < currentHandleList.Count; i++)
			{
				mdisegno.Current = (ObjHandle)currentHandleList[i];
				if (mdisegno.Current != (ObjHandle)0)
				{
					mdisegno.ObjSelected = true;

					object oTag = mdisegno.get_ObjTags("ID");
					// Objects whose ID starts with SHS_ are selected and then deselected at once,
					// which leaves them out of the restored selection.
					if (oTag != null && oTag.ToString().StartsWith("SHS_"))
					{
						mdisegno.ObjSelected = false;
					}
				}
			}
			handleList.Remove(currentHandleList);
			if (handleList.Count > 0)
			{
				// When the stack becomes empty, currentHandleList still refers to the list that
				// was just removed.
				currentHandleList = (ArrayList)handleList[handleList.Count - 1];
			}
		}

		#endregion

		#region Utility di conversione
		/// <summary>
		/// Flips Y against the sheet height in drawing units, clamping Y to that height first so
		/// the result is never negative. With height 297 and unita 100, Y 1000 becomes 28700, and Y
		/// 40000 is clamped to 29700 and becomes 0.
		/// </summary>
		public Point InvertiY(Point pt)
		{
			pt.Y = Math.Min(pt.Y, dimensioneFoglio.Height * unita);
			return new Point(pt.X, dimensioneFoglio.Height * unita - pt.Y);
		}

		/// <summary>
		/// Returns a new array and leaves pts unchanged; an empty input gives an empty result.
		/// </summary>
		public Point[] InvertiY(Point[] pts)
		{
			Point[] retVal = new Point[pts.Length];

			for (int i = 0; i < pts.Length; i++)
			{
				retVal[i] = InvertiY(pts[i]);
			}

			return retVal;
		}

		/// <summary>
		/// Divides by 100 and rounds to two decimals, so 12345 becomes 123.45; unita and ratio are
		/// not used. Math.Round rounds midpoints to even.
		/// </summary>
		public double ToMillimetri(double dSize)
		{
			return Math.Round(dSize / 100, 2);
		}

		/// <summary>
		/// Flips Y first if asked, then divides each coordinate by ratio*unita and rounds to two
		/// decimals. With ratio 1 and unita 100, (1234, 500) gives (12.34, 5).
		/// </summary>
		public PointF ToUserData(Point pt, bool invert)
		{
			if (invert)
			{
				pt = InvertiY(pt);
			}
			return new PointF((float)Math.Round(pt.X / (ratio * unita), 2), (float)Math.Round(pt.Y / (ratio * unita), 2));
		}

		public PointF[] ToUserData(Point[] pts, bool invert)
		{
			PointF[] retVal = new PointF[pts.Length];

			for (int i = 0; i < pts.Length; i++)
			{
				retVal[i] = ToUserData(pts[i], invert);
			}

			return retVal;
		}

		/// <summary>
		/// Scales by unita*ratio and truncates toward zero, then flips Y only after scaling,
		/// because InvertiY works in drawing units. With ratio 1 and unita 100, (12.345, 5) gives
		/// (1234, 500) before any flip.
		/// </summary>
		public Point ToDrawingData(PointF pt, bool invert)
		{
			Point retVal = new Point((int)(pt.X * unita * ratio), (int)(pt.Y * unita * ratio));

			if (!invert)
			{
				return retVal;
			}
			return InvertiY(retVal);
		}

		public Point[] ToDrawingData(PointF[] pts, bool invert)
		{
			Point[] retVal = new Point[pts.Length];

			for (int i = 0; i < pts.Length; i++)
			{
				retVal[i] = ToDrawingData(pts[i], invert);
			}

			return retVal;
		}
		#endregion

		#region Zoom

		/// <summary>
		/// In and Out step ZoomFactor by ProgramHub.FattoreZoom, and User switches to area-zoom
		/// edit mode. All fits the drawn content, Border fits the object tagged Squadratura, MDZ_11
		/// sets the factor to 1, and Print fits one sheet to the printable page.
		/// </summary>
		public void Zoom(MDZoom _zoom)
		{
			switch (_zoom)
			{
				case MDZoom.MDZ_In:
					mdisegno.ZoomFactor += ProgramHub.FattoreZoom;
					break;

				case MDZoom.MDZ_Out:
					// Out steps only when the factor stays above zero afterwards; otherwise the
					// factor is left as it is.
					if (mdisegno.ZoomFactor > ProgramHub.FattoreZoom)
					{
						mdisegno.ZoomFactor -= ProgramHub.FattoreZoom;
					}
					break;

				case MDZoom.MDZ_User:
					mdisegno.EditMode = EditMode.EM_ZOOM_AREA;
					break;

				case MDZoom.MDZ_All:
					{
						SelezionaTutto(false);
						mdisegno.ObjMove(ObjMove.OM_CLEAR);
						int iShapes = mdisegno.get_ObjCount((ObjHandle)1);

						int iXMin = int.MaxValue, iYMin = int.MaxValue;
						int iXMax = int.MinValue, iYMax = int.MinValue;
						int iOggettiContati = 0;

						mdisegno.ObjMove(ObjMove.OM_EDGE);
						// Walks iShapes objects starting from OM_EDGE and merges each one's
						// user-coordinate bounds. Objects tagged Bordo, Squadratura, Cartiglio,
						// BoxRigheAggiuntive or GridLine are skipped, so the frame and grid do not
						// widen the fit.
						for (int i = 0; i < iShapes; i++)
						{
							object oBordo = mdisegno.get_ObjTags("Bordo");
							if (oBordo != null)
							{
								mdisegno.ObjMove(ObjMove.OM_NEXT);
								continue;
							}

							object oSquadratura = mdisegno.get_ObjTags("Squadratura");
							if (oSquadratura != null)
							{
								mdisegno.ObjMove(ObjMove.OM_NEXT);
								continue;
							}

							object oCartiglio = mdisegno.get_ObjTags("Cartiglio");
							if (oCartiglio != null)
							{
								mdisegno.ObjMove(ObjMove.OM_NEXT);
								continue;
							}

							object oBoxRigheAggiuntive = mdisegno.get_ObjTags("BoxRigheAggiuntive");
							if (oBoxRigheAggiuntive != null)
							{
								mdisegno.ObjMove(ObjMove.OM_NEXT);
								continue;
							}

							object oGridLine = mdisegno.get_ObjTags("GridLine");
							if (oGridLine != null)
							{
								mdisegno.ObjMove(ObjMove.OM_NEXT);
								continue;
							}

							iOggettiContati += 1;
							Rectangle aoRect = mdisegno.ObjGetBounds(CoordType.CT_USER);
							if (aoRect.Left < iXMin)
							{
								iXMin = aoRect.Left;
							}
							if (aoRect.Top < iYMin)
							{
								iYMin = aoRect.Top;
							}
							if (aoRect.Right > iXMax)
							{
								iXMax = aoRect.Right;
							}
							if (aoRect.Bottom > iYMax)
							{
								iYMax = aoRect.Bottom;
							}
							mdisegno.ObjMove(ObjMove.OM_NEXT);
						}
						// If no object was counted, the view is left unchanged.
						if (iOggettiContati != 0)
						{
							// The visible area in logical units is widened to multiples of 50:
							// left and top round down, while right and bottom always add a step.
							// So 120 gives 100, 230 gives 250, and 250 gives 300.
							int iLeft = mdisegno.ClientToLogicX(mdisegno.Bounds.Left);
							iLeft -= iLeft % 50;
							int iRight = mdisegno.ClientToLogicX(mdisegno.Bounds.Right);
							iRight = iRight + 50 - (iRight % 50);
							int iTop = mdisegno.ClientToLogicY(mdisegno.Bounds.Top);
							iTop -= iTop % 50;
							int iBottom = mdisegno.ClientToLogicY(mdisegno.Bounds.Bottom);
							iBottom = iBottom + 50 - (iBottom % 50);
							// Each axis scales the current ZoomFactor by visible span over content
							// span; the smaller result is kept and cut by 10% as a margin. A
							// visible width of 1000 at factor 1 against a content width of 4000
							// gives 0.25; with a height ratio of 0.5, the new factor is 0.225.
							float fZoomX = ((iRight - iLeft) * mdisegno.ZoomFactor) / (iXMax - iXMin);
							float fZoomY = ((iBottom - iTop) * mdisegno.ZoomFactor) / (iYMax - iYMin);
							mdisegno.ZoomFactor = Math.Min(fZoomX, fZoomY) * 0.9f;
							// The offsets are the content's top-left bounds divided by unita and
							// multiplied by the new factor.
							mdisegno.PicXOfs = iXMin / unita * mdisegno.ZoomFactor;
							mdisegno.PicYOfs = iYMin / unita * mdisegno.ZoomFactor;
							SvuotaSelezione();
						}
					}
					break;

				case MDZoom.MDZ_Border:
					// Whether the search found anything is judged from Current: a zero or HERROR
					// handle means no Squadratura exists.
					mdisegno.FindObjectTags("Squadratura", true, (FindTagsFlags)4096);

					// Se non esiste una squadratura, esce
					if (mdisegno.Current == (ObjHandle)0 || mdisegno.Current == ObjHandle.HERROR)
					{
						return;
					}

					// Uses the same fit as All, but over this one border rectangle's width and
					// height instead of the merged content bounds.
					Rectangle rectBorder = mdisegno.ObjGetBounds(CoordType.CT_USER);
					int X = mdisegno.ClientToLogicX(mdisegno.Bounds.Left);
					X -= X % 50;
					int X1 = mdisegno.ClientToLogicX(mdisegno.Bounds.Right);
					X1 = X1 + 50 - (X1 % 50);
					int Y = mdisegno.ClientToLogicY(mdisegno.Bounds.Top);
					Y -= Y % 50;
					int Y1 = mdisegno.ClientToLogicY(mdisegno.Bounds.Bottom);
					Y1 = Y1 + 50 - (Y1 % 50);
					float ZoomX = ((X1 - X) * mdisegno.ZoomFactor) / rectBorder.Width;
					float ZoomY = ((Y1 - Y) * mdisegno.ZoomFactor) / rectBorder.Height;
					mdisegno.ZoomFactor = Math.Min(ZoomX, ZoomY) * 0.9f;
					mdisegno.PicXOfs = rectBorder.Left / unita * mdisegno.ZoomFactor;
					mdisegno.PicYOfs = rectBorder.Top / unita * mdisegno.ZoomFactor;

					SvuotaSelezione();
					break;

				case MDZoom.MDZ_11:
					mdisegno.ZoomFactor = 1;
					break;

				case MDZoom.MDZ_Print:
					// Print does nothing until Stampa, AnteprimaStampa or ImpostaPagina has
					// created pw.
					if (pw != null)
					{
						// The printable area is swapped for landscape, so both sides are compared
						// with the sheet's width and height in portrait terms.
						RectangleF printableArea = pw.DefaultPageSettings.PrintableArea;
						if (pw.DefaultPageSettings.Landscape)
						{
							printableArea.Height = pw.DefaultPageSettings.PrintableArea.Width;
							printableArea.Width = pw.DefaultPageSettings.PrintableArea.Height;
						}
						// Mono leaves the printable area empty: the whole paper stands for it.
						PaperSize carta = pw.DefaultPageSettings.PaperSize;
						if (printableArea.Width <= 0 || printableArea.Height <= 0)
							printableArea = pw.DefaultPageSettings.Landscape ? new RectangleF(0, 0, carta.Height, carta.Width) : new RectangleF(0, 0, carta.Width, carta.Height);

						// The sheet size is divided by 0.254 before it is compared with the
						// printable area.
						double lW = dimensioneFoglio.Width / 0.254;
						double lH = dimensioneFoglio.Height / 0.254;

						// The smaller ratio becomes ZoomFactor so that both sides fit. A width of
						// 800 against lW 1000 gives 0.8, and a height of 1100 against lH 1200
						// gives about 0.917, so the factor is 0.8.
						double width  = printableArea.Width / lW;
						double height = printableArea.Height / lH;

						double dMin = Math.Min(width, height);
						mdisegno.ZoomFactor = (float)dMin;

					}
					break;
			}
		}

		#endregion

		/// <summary>
		/// Removes the first Bordo object found, if any, and adds a zero-width rectangle tagged
		/// Bordo on layer 99 that traces the sheet outline. The selection is saved and cleared
		/// first and restored last. IdLayerCorrente is set to 99 only while the object is added.
		/// </summary>
		public void MostraBordi()
		{
			SalvaSelezione();
			SvuotaSelezione();
			
			mdisegno.FindObjectTags("Bordo", true, (FindTagsFlags)4096);
			if (mdisegno.Current != (ObjHandle)0 && mdisegno.Current != ObjHandle.HERROR)
			{
				mdisegno.RemoveObject(mdisegno.Current);
			}

			int idx = IdLayerCorrente;
			IdLayerCorrente = 99;

			mdisegno.Current = (ObjHandle)5;
			mdisegno.AddObject(ObjectTypes.OB_RECTANGLE);
			mdisegno.LineWidth = 0;
			mdisegno.LineStyle = (LineStyle)0x2002;
			mdisegno.set_ObjTags("Bordo", true);
			mdisegno.set_ObjTags("Layer", 99);

			// Five points close the outline by repeating the origin; W and H are the sheet width
			// and height times unita.
			Point[] lpArray = new Point[5] {
				new Point(0, 0),
				new Point(dimensioneFoglio.Width * unita, 0),
				new Point(dimensioneFoglio.Width * unita, dimensioneFoglio.Height * unita),
				new Point(0, dimensioneFoglio.Height * unita),
				new Point(0, 0)
			};
			mdisegno.ObjSetParams(0, 5, lpArray, (SetParamsFlags)0);
			IdLayerCorrente = idx;
			RipristinaSelezione();
		}

		/// <summary>
		/// Clears the selection, then selects objects by their Layer tag: the values 1 to 8 when
		/// _all is true, or only LayerCorrente otherwise. Layer 99, which MostraBordi gives the
		/// border, is not among the searched values.
		/// </summary>
		public void SelezionaTutto(bool _all)
		{
			///Svuota la selezione precedente
			SvuotaSelezione();
			///Setta il current sulla selezione
			mdisegno.Current = (ObjHandle)5;
			if (_all)
			{
				// Seleziona sulla selezione corrente tutti gli oggetti appartenenti ai vari layers
				mdisegno.FindObjectTags("Layer", "1", (FindTagsFlags)16384);
				mdisegno.FindObjectTags("Layer", "2", (FindTagsFlags)16384);
				mdisegno.FindObjectTags("Layer", "3", (FindTagsFlags)16384);
				mdisegno.FindObjectTags("Layer", "4", (FindTagsFlags)16384);
				mdisegno.FindObjectTags("Layer", "5", (FindTagsFlags)16384);
				mdisegno.FindObjectTags("Layer", "6", (FindTagsFlags)16384);
				mdisegno.FindObjectTags("Layer", "7", (FindTagsFlags)16384);
				mdisegno.FindObjectTags("Layer", "8", (FindTagsFlags)16384);
			}
			else
			{
				// Seleziona sulla selezione corrente tutti gli oggetti appartenenti al layer corrente
				mdisegno.FindObjectTags("Layer", LayerCorrente.Id, (FindTagsFlags)16384);
			}
			// As a selection by the mouse (SelezionaListaHandle), on every layer found: the symbols
			// are listed for their hotspots to follow, hotspots and designations left out.
			alListaSimboliSelezionati.Clear();
			// Objects whose ID tag is missing or not a string count as an empty ID and stay
			// selected.
			for (mdisegno.ObjMove(ObjMove.FirstSelected); mdisegno.Current != 0; mdisegno.ObjMove(ObjMove.NextSelected))
			{
				string sId = mdisegno.get_ObjTags("ID") as string ?? "";
				if (sId.StartsWith("SYM_")) alListaSimboliSelezionati.Add(mdisegno.Current);
				if (sId.StartsWith("SHS_") || sId.StartsWith("DES_")) mdisegno.ObjSelected = false;
			}
		}

		#region Funzioni di settaggio

		/// <summary>
		/// Can set a new ID from an MD5 of the window handle plus the current OLE date. It then
		/// loads the unit ratio from common data keyed by unitaMisura, and the symbol scale from
		/// the scalaSimboli text with its last character dropped before parsing.
		/// </summary>
		public void SetDatiInterni(bool bNewId)
		{
			if (bNewId)
			{
				// Reading this.Handle makes WinForms create the window handle if it does not exist
				// yet.
				ID = MD5Calc.CalculateMD5Hash(this.Handle + DateTime.Now.ToOADate().ToString());
			}

			ratio = Convert.ToDouble(ProgramHub.CommonDataItem("dimensions." + unitaMisura.ToString() + ":ratio"));

			string sTemp = ProgramHub.CommonDataItem("SymbolScale." + scalaSimboli.ToString() + ":testo");
			scala = Convert.ToDouble(sTemp.Substring(0, sTemp.Length - 1));

			// Formats other than symbol draw the sheet border and keep their dimensioneFoglio; the
			// symbol format skips the border and gets a fixed 1200 by 1200 sheet.
			if (formato != MDFormato.MDF_SYMBOL)
			{
				MostraBordi();
				return;
			}
			dimensioneFoglio = new Size(1200, 1200);
		}
		#endregion

		#region Funzioni di stampa

		public void Stampa(PrintWrapper oPw)
		{
			// pw is built from oPw's settings only on first use; later calls reuse it and ignore
			// oPw.
			if (pw == null)
			{
				pw = new PrintWrapper(this);
				pw.CopySettings(oPw);
			}
			///Mostra il dialog di stampa
			pw.ShowPrintDialog();
		}

		public void AnteprimaStampa(PrintWrapper oPw)
		{
			// This follows the same lazy creation as Stampa, so oPw matters only when pw is still
			// null.
			if (pw == null)
			{
				pw = new PrintWrapper(this);
				pw.CopySettings(oPw);
			}
			///Mostra l'anteprima di stampa
			pw.ShowPreview();
		}

		public void ImpostaPagina(PrintWrapper oPw)
		{
			if (pw == null)
			{
				pw = new PrintWrapper(this);
				pw.CopySettings(oPw);
			}
			///Mostra il dialog per l'impostazione della pagina
			pw.ShowPageSettings();

			///copia l'ogetto stampante corrente nel nuovo disegno
			ProgramHub.PrinterSettings = pw;
		}

		#endregion

		/// <summary>
		/// Applies a z-order move, or a layer change, to the current shape while IsWorking is true.
		/// It then clears the selection, sends the first GridLine object found to the back and
		/// restores the saved selection. An exception is caught, tagged with its Source and
		/// followed by a refresh, so IsWorking is still reset.
		/// </summary>
		public void MuoviOggetti(MDMove _move, int layerId)
		{
			SalvaSelezione();

			mdisegno.Current = ObjHandle.CURRENT_SHAPE;
			IsWorking = true;

			try
			{
				switch (_move)
				{
					case MDMove.MDM_1Down:
						mdisegno.Action(Actions.ED_MOVEDOWN);
						break;

					case MDMove.MDM_1Up:
						mdisegno.Action(Actions.ED_MOVEUP);
						break;

					case MDMove.MDM_Background:
						mdisegno.Action(Actions.ED_MOVEREARMOST);
						break;

					case MDMove.MDM_TopMost:
						mdisegno.Action(Actions.ED_MOVEFOREMOST);
						break;

					case MDMove.MDM_ChangeLayer:
						ChangeLayer(layerId);
						break;
				}
			}
			catch (Exception ex)
			{
				ex.Source = "MuoviOggetti";
				RefreshDisegno();
			}

			IsWorking = false;
			SvuotaSelezione();
			mdisegno.FindObjectTags("GridLine", true, (FindTagsFlags)4096);
			// Se esiste una griglia, la copia sotto al primo layer
			if (mdisegno.Current != (ObjHandle)0 && mdisegno.Current != ObjHandle.HERROR)
			{
				mdisegno.Action(Actions.ED_MOVEREARMOST);
			}
			RipristinaSelezione();
		}

		/// <summary>
		/// Moves the selection to iLayerId. It gathers the selected handles plus those from
		/// alRecuperaHandleNNSel and retags each with the new layer. It lets CheckLinks and
		/// CheckHotSpot handle links and hotspots that were cut, and passes the links attached to
		/// HS objects to EliminaLinkLayer. Finally it refreshes and calls NuovoStato.
		/// </summary>
		private void ChangeLayer(int iLayerId)
		{
			// Salvo la selezione corrente
			SalvaSelezione();

			SortedList slLista = new SortedList();
			Hashtable htCoppieStartEnd = new Hashtable();
			Hashtable htModulesDaMuovere = new Hashtable();
			Hashtable htGruppi = new Hashtable();

			
			// Only the first saved handle's layer is compared, so a mixed selection moves whenever
			// that one object is not already on iLayerId.
			if (iGetLayerFromHandle((ObjHandle)currentHandleList[0], mdisegno) != iLayerId)
			{
				///Copia la lista di oggetti:links da copiare
				htCoppieStartEnd = htCopiaListaLinks(currentHandleList);

				ArrayList alListaCloni = new ArrayList();
				///Recupera gli handle appartenenti e non alla selezione attuale
				alListaCloni = alRecuperaHandleNNSel(currentHandleList);

				// Selected handles are appended only when they are missing, so no handle reaches
				// slLista twice from this merge; SortedList.Add throws on a duplicate key.
				foreach (ObjHandle ItemH in currentHandleList)
				{
					if (!alListaCloni.Contains(ItemH))
					{
						alListaCloni.Add(ItemH);
					}
				}

				///Crea una lista dei link da muovere
				for (int i = 0; i <= alListaCloni.Count - 1; i++)
				{
					// slLista is keyed by handle, so it stays sorted by handle value. CheckLinks
					// receives it by ref and may replace it.
					slLista.Add((ObjHandle)alListaCloni[i], (ObjHandle)alListaCloni[i]);
				}

				///Funzione che guarda se ci sono link tagliati
				CheckLinks(ref slLista, ref htCoppieStartEnd);

				///Setta il nuovo layer nei tag ai linkss
				foreach (ObjHandle iHandle in slLista.Keys)
				{
					mdisegno.Current = iHandle;
					if (mdisegno.Current != (ObjHandle)0)
					{
						mdisegno.set_ObjTags("Layer", iLayerId);
					}
				}
				///Function che mi guarda se ci sono HS da muovere che sono stati tagliati
				CheckHotSpot(mdisegno, slLista, htCoppieStartEnd);

				///Ricavo la lista dei moduli da muovere
				htModulesDaMuovere = htGetListaByID(alListaCloni, "HS", false);

				///Recupero la lista dei link connessi ad essi
				htGruppi = htGetLinksFromHS(htModulesDaMuovere);

				//Eliminazione dei link tagliati che avevano il layer precedente
				EliminaLinkLayer(htGruppi, mdisegno);

				RefreshDisegno();
				NuovoStato();
			}
		}

		/// <summary>
		/// Maps each handle whose ID tag starts with sToFind (bStartWith) or contains it to that
		/// ID, then sets Current to the fixed handle value used elsewhere. No handle may appear
		/// twice in the input, because Hashtable.Add throws on a repeated key.
		/// </summary>
		private Hashtable htGetListaByID(ArrayList alListHandle, string sToFind, bool bStartWith)
		{
			Hashtable htGetById = new Hashtable();

			string sID = null;
			for (int i = 0; i <= alListHandle.Count - 1; i++)
			{
				mdisegno.Current = (ObjHandle)alListHandle[i];
				if (mdisegno.Current != (ObjHandle)0)
				{
					sID = (string)mdisegno.get_ObjTags("ID");
				}
				if (bStartWith)
				{
					if (sID != null && sID.StartsWith(sToFind))
					{
						htGetById.Add(mdisegno.Current, sID);
					}
				}
				else
				{
					if (sID != null && sID.Contains(sToFind))
					{
						htGetById.Add(mdisegno.Current, sID);
					}
				}
			}
			mdisegno.Current = (ObjHandle)5;
			return htGetById;
		}

		/// <summary>
		/// Returns, keyed as in htListaLink, every link whose Start or End contains any of the
		/// given IDs. ContainsKey stops a link matched by several IDs from being added twice.
		/// Contains is a substring test, so an ID that sits inside a longer one also matches.
		/// </summary>
		private Hashtable htGetLinksFromHS(Hashtable htListHS)
		{
			Hashtable htRetVal = new Hashtable();
			Link Item;
			foreach (string ItemKey in htListaLink.Keys)
			{
				Item = (Link)htListaLink[ItemKey];
				foreach (string sHS in htListHS.Values)
				{
					if (Item.Start.Contains(sHS) || Item.End.Contains(sHS))
					{
						if (!htRetVal.ContainsKey(ItemKey))
						{
							htRetVal.Add(ItemKey, Item);
						}
					}
				}
			}
			return htRetVal;
		}

		/// <summary>
		/// Rebuilds datiHotSpot from the current selection and appends to linkTagliati, which it
		/// does not clear. SalvaSelezione supplies the handles and the loop count, and
		/// RipristinaSelezione pops that list at the end.
		/// </summary>
		private void SalvaHotSpot()
		{
			datiHotSpot.Clear();

			int iCount = SalvaSelezione();

			for (int i = 0; i < iCount; i++)
			{
				mdisegno.Current = (ObjHandle)currentHandleList[i];

				object oId = mdisegno.get_ObjTags("ID");
				if (oId != null)
				{
					// For an HS_ object only its links are recorded. Any other object with an ID
					// has its hotspots SHS_<ID>_0 to SHS_<ID>_<haHotSpot-1> looked up.
					if (oId.ToString().StartsWith("HS_"))
					{
						for (int j = 0; j < mdisegno.ObjLinkCount; j++)
						{
							linkTagliati.Add(mdisegno.get_ObjLinks(j));
						}
					}
					else
					{
						// The parent's top-left is read before FindObjectTags moves Current to a
						// hotspot.
						Point ptHSParent = mdisegno.ObjGetBounds(CoordType.CT_USER).Location;
						int iHaHotSpot;

						// Convert.ToInt16(null) gives 0, so an object with no haHotSpot tag visits
						// no hotspots.
						iHaHotSpot = Convert.ToInt16(mdisegno.get_ObjTags("haHotSpot"));

						for (int z = 0; z < iHaHotSpot; z++)
						{
							mdisegno.FindObjectTags("ID", "SHS_" + oId.ToString() + "_" + z, (FindTagsFlags)4096);

							Point ptHS = mdisegno.ObjGetBounds(CoordType.CT_USER).Location;
							for (int k = 0; k < mdisegno.ObjLinkCount; k++)
							{
								linkTagliati.Add(mdisegno.get_ObjLinks(k));
							}
							// Stores the hotspot's offset from the parent: a parent at (100, 200)
							// with a hotspot at (130, 180) stores (30, -20). A hotspot ID already
							// in datiHotSpot makes Add throw.
							datiHotSpot.Add(mdisegno.get_ObjTags("ID"), new Point(ptHS.X - ptHSParent.X, ptHS.Y - ptHSParent.Y));
						}
					}
				}
			}

			RipristinaSelezione();
		}

		#region gestione prodotti

		/// <summary>
		/// Attaches a product to a drawing object. With a product passed and a valid
		/// ultimoOggettoCreato, the product's tags are written onto that object, and the method
		/// returns at the null check without calling NuovoStato. Otherwise a dialog chosen by the
		/// selection supplies the product: SelArticoli when the selection is not one object or that
		/// object is missing or has no ID, FormInserisciCodice for LINK_ objects, and
		/// SelArticoliSimbolo for any other object.
		/// </summary>
		public void AssegnaProdotto(Articoli p_artProdotto)
		{
			Articoli prod = null;
			string sCod  = "";
			string sDesc = "";

			bool bEseguiSimbol      = false;
			bool bEseguiSimbolNoSym = false;

			///Controllo Sui componenti da aggiungere
			object oKey = null;

			if (p_artProdotto !=  null && bValidHandle(ultimoOggettoCreato))
			{
				///Assegna il prodotto passato come parametro
				mdisegno.Current = ultimoOggettoCreato;
				oKey = mdisegno.get_ObjTags("ID");

				// listaProdotti is keyed by the object's ID tag, and a later product replaces the
				// earlier one for the same object.
				if (listaProdotti.ContainsKey(oKey))
				{
					listaProdotti[oKey] = p_artProdotto;
				}
				else
				{
					listaProdotti.Add(oKey, p_artProdotto);
				}

				mdisegno.set_ObjTags("Prodotto", p_artProdotto.ToString());
				mdisegno.set_ObjTags("Descrizione", p_artProdotto.Descrizione);
				mdisegno.set_ObjTags("CodiceComponente", p_artProdotto.Codice);
				mdisegno.set_ObjTags("TipoComponente", p_artProdotto.tipo);
				mdisegno.set_ObjTags("MostraDistinta", true);

				// Objects flagged SimboloCompNoSym also get the code written into their group's
				// texts.
				object oSimSeNoSymb = mdisegno.get_ObjTags("SimboloCompNoSym");
				if (oSimSeNoSymb != null && Convert.ToBoolean(oSimSeNoSymb))
				{
					SettaCodiceCompNoSymb(mdisegno.Current, p_artProdotto.Codice);
				}
				//Valori passati come parametri => non apro FormSelArt
			}
			else if (currentHandleList.Count != 1)
			{
				using (SelArticoli formProd = new SelArticoli())
				{
					formProd.ShowDialog(this);
					prod = formProd.Prodotto;
				}

			}
			else
			{
				///Setta il corrente sull'ultimo oggetto dela Selezione
				mdisegno.Current = (ObjHandle)currentHandleList[0];
				if ((mdisegno.Current == (ObjHandle)0 || mdisegno.Current == ObjHandle.HERROR))
				{
					//Non è presente nessun oggetto nella selezione
					using (SelArticoli formProd = new SelArticoli())
					{
						formProd.ShowDialog(this);
						prod = formProd.Prodotto;
					}
				}
				else if (mdisegno.get_ObjTags("ID") == null)
				{
					//Anche se l'oggetto non contiene l'ID è un oggetto inserito dall'utente
					using (SelArticoli formProd = new SelArticoli())
					{
						formProd.ShowDialog(this);
						prod = formProd.Prodotto;
					}

				}
				else if (sGetIdType(mdisegno.get_ObjTags("ID").ToString()).Equals("LINK_"))
				{
					sCod  = "";
					sDesc = "";
					///Se il codice del componente è stato inserito lo leggo
					if (mdisegno.get_ObjTags("CodiceComponente") != null)
					{
						sCod = mdisegno.get_ObjTags("CodiceComponente").ToString();
					}

					///Se la descrizione del componente è stata inserita la leggo
					if (mdisegno.get_ObjTags("Descrizione") != null)
					{
						sDesc = mdisegno.get_ObjTags("Descrizione").ToString();
					}

					bEseguiSimbolNoSym = true;
					using (FormInserisciCodice InserisciCodice = new FormInserisciCodice(sCod, sDesc))
					{
						InserisciCodice.ShowDialog(this);
						sCod  = InserisciCodice.Codice;
						sDesc = InserisciCodice.Descrizione;
					}

					if(!sCod.Equals(""))
					{
						// An empty code leaves prod null, so nothing is assigned.
						prod = new Articoli(0 + "||" + sCod + "||" + sDesc + "|| || ||" + 1 + "|| || ||" + true){tipo = 4};
					}
				}
				else
				{
					//E' un oggetto e/o link del disegno
					bEseguiSimbol = true;
					using (SelArticoliSimbolo formSelSym = new SelArticoliSimbolo(ProgramHub.PathEseguibile + mdisegno.get_ObjTags("FileSimbolo").ToString()))
					{
						formSelSym.ShowDialog();
						prod = formSelSym.Prodotto;
					}
				}
			}

			// Returns when nothing was chosen, or when a product with ID 0 came from a dialog. The
			// code-entry path is exempt from the ID test because bEseguiSimbolNoSym is true there.
			if (prod == null || !bEseguiSimbolNoSym && prod.ID == 0)
			{
				return;
			}

			prod.Visibile = true;

			// Both flags mean an existing tagged object is current, so its tags are updated. A
			// product picked with no target object becomes a symbol to insert instead.
			if (bEseguiSimbol | bEseguiSimbolNoSym)
			{
				///Se dal file FormSelSimbolo..
				// oppure sono nel caso in cui è un simbolo senza 
				// simbolo creato da linee di un link non hotspot 
				// allora eseguo questo codice
				oKey = mdisegno.get_ObjTags("ID");

				if (listaProdotti.ContainsKey(oKey))
				{
					listaProdotti[oKey] = prod;
				}
				else
				{
					listaProdotti.Add(oKey, prod);
				}

				//Aggiungo nel tag del simbolo il prodotto che ho selezionato
				mdisegno.set_ObjTags("Prodotto", prod.ToString());
				mdisegno.set_ObjTags("Descrizione", prod.Descrizione);
				mdisegno.set_ObjTags("CodiceComponente", prod.Codice);
				mdisegno.set_ObjTags("TipoComponente", prod.tipo);
				mdisegno.set_ObjTags("MostraDistinta", true);
				// Products whose icon is the no-component symbol file also get their code written
				// into the object's texts.
				if (prod.Icona.Equals(ProgramHub.FileSimboloNoComponent))
				{
					///Setta il codice del componente nel frattempo
					SettaCodiceCompNoSymb(mdisegno.Current, prod.Codice);
				}
			}
			else
			{
				///Inserisci del simbolo nel disegno
				InserisciSimboloDaComponenti(prod);
			}

			NuovoStato();
			MostraElencoComponenti();
		}

		/// <summary>
		/// Inserisce un componente del disegno nel case
		/// </summary>
		/// <param name="artProdotto"></param>
		public void InserisciSimboloDaComponenti(Articoli artProdotto)
		{
			// Products without an icon are ignored.
			if (artProdotto.Icona != null && artProdotto.Icona.Length > 0)
			{
				try
				{
					prodottoDaAssegnare = artProdotto;	//questo è il prodotto da assegnare automaticamente al simbolo successivo

					XmlEngine oEngine = new XmlEngine();
					// The symbol XML is loaded from the symbol directory. Any exception in this
					// block, such as a missing file, shows the alert below and returns, leaving
					// Azione unchanged.
					oEngine.LoadDocument(ProgramHub.PathEseguibile + "\\" + ProgramHub.DirSimboliESK + "\\" + artProdotto.Icona);

					if (artProdotto.Icona.Equals(ProgramHub.FileSimboloNoComponent))
					{
						oEngine.Set("item_1.testo:value", artProdotto.Codice);
					}

					// maxCoords is read as width and height: "120,80" gives a 120 by 80 size. Any
					// other number of parts keeps the previous DimensioniOggettoDaInserire.
					string[] sMaxCoords = oEngine.Get("maxCoords:value").Split(new char[] { ',' });
					if (sMaxCoords.Length == 2)
					{
						DimensioniOggettoDaInserire = new Size(Convert.ToInt32(sMaxCoords[0]), Convert.ToInt32(sMaxCoords[1]));
					}

					OggettoDaInserire = oEngine;
                }
                catch (Exception)
				{
					// prodottoDaAssegnare has already been set when this alert is shown.
					ProgramHub.Alert("MessageBox.mancaFileSimbolo:testo", MDMessagebox.MDM_Error);
					return;
				}

				// Azione switches to symbol insertion only after OggettoDaInserire has been set.
				Azione = MDAzioneDisegno.MDAD_InsertSymbol;
            }
		}

		/// <summary>
		/// Writes sCodArt plus a trailing space into each text directly inside the group oh,
		/// skipping texts already equal to sCodArt, then puts Current back on oh. Objects that are
		/// not groups are left unchanged.
		/// </summary>
		private void SettaCodiceCompNoSymb(ObjHandle oh, string sCodArt)
		{
			mdisegno.Current = oh;

			///Seleziona il simbolo e tutti gli oggetti ad esso collegati
			if (mdisegno.Current != (ObjHandle)0)
			{
				///Verifica che la selezione corrente non sia un gruppo
				if (mdisegno.ObjType == ObjectTypes.OB_GROUP)
				{
					///Seleziona il primo oggetto nel gruppo
					mdisegno.ObjMove((ObjMove)5);
					// Unlike TextTransform, this walk does not enter nested groups, and it goes on
					// until Current becomes zero.
					while (mdisegno.Current != (ObjHandle)0)
					{
						if (mdisegno.ObjType == ObjectTypes.OB_TEXT)
						{
							if (mdisegno.Text == null || !mdisegno.Text.Equals(sCodArt))
							{
								mdisegno.Text = sCodArt + " ";
							}
						}
						mdisegno.ObjMove(ObjMove.OM_NEXT);
					}
				}
				mdisegno.Current = oh;
			}
		}
		#endregion

        #endregion
    }
}
