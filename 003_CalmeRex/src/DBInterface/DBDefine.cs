/*
 * Articoli holds one article record and converts it to and from a single "||"-delimited string,
 * where the string constructor reads fields by position and ToString writes them back in that same
 * order. Config gathers one configured product: its article, family and series, fixed-size arrays
 * of accessories, documents, parameters and selections, and an ODBC connection. SelezioniToString
 * flattens the selections into "id=code" pairs joined by "#".
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.Odbc;
using SelvaTec.XmlEngine;
using System.Security;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace CalmeRex.DBInterface
{
    public class Articoli
    {
        public int    ID;
        public string Codice;
        public string Descrizione;
        public string Produttore;
        public string Umisura;
        public string Quantita;
        public string Prezzo;
        public string Icona;
        public string Simb_path;
        public string Simb_name;
        public bool Visibile;

        public int tipo;
        public string id_fam;

        // Campo Aggiunto per memorizzare l'array dei parametri configurati nei prodotti ad ascelle "riusabili"
        public string paramConfigurati;

        public Articoli()
        {

        }

        public Articoli(string _data)
        {
            string[] _sep = { "||" };


            // StringSplitOptions.None keeps empty fields so positions stay aligned: "5||A||||..."
            // gives an empty Descrizione. Fewer than nine fields throws IndexOutOfRangeException,
            // and a non-numeric first field makes Convert.ToInt32 throw.
            string[] _campi = _data.Split(_sep, StringSplitOptions.None);


            ID = Convert.ToInt32(_campi[0]);
            Codice = _campi[1];
            Descrizione = _campi[2];
            Produttore = _campi[3];
            Umisura = _campi[4];

            Quantita = _campi[5];

            Prezzo = _campi[6];
            Icona = _campi[7];
            // Convert.ToBoolean accepts the "True"/"False" text that ToString produces, ignoring
            // case.
            Visibile = Convert.ToBoolean(_campi[8]);

            // Strings with only nine fields leave id_fam and paramConfigurati null.
            if (_campi.Length > 9)
            {
                id_fam = _campi[9];
            }

            if (_campi.Length > 10)
            {
                paramConfigurati = _campi[10];
            }
                

        }

        /// <summary>
        /// The field order matches the constructor's indices, so Articoli(string) can parse this
        /// output; tipo, Simb_path and Simb_name are not written and do not survive the round trip.
        /// </summary>
        public override string ToString()
        {
            return ID.ToString() + "||" + Codice + "||" + Descrizione + "||" + Produttore + "||" + Umisura + "||" + Quantita + "||"
                + Prezzo + "||" + Icona + "||" + Visibile.ToString() + "||" + id_fam + "||"+ paramConfigurati;
        }
    }


    //DATABASE CONTENENTE I DATI CONFIGURATI
    public class Config
    {
        public Articoli              ART;
        public Famiglie              FAMIGLIA;
        public Serie                 SERIE;
        public Accessori[]           ACCESSORIO;
        public Parametri[]           PARAMETRO;
        public Selezioni[]           SELEZIONE;
        public Generali              GENERALE;        
        public Documenti[]           DOCUMENTO;
        
        public OdbcConnection conn;

        public Config()
        {         
            ART        = new Articoli();
            FAMIGLIA   = new Famiglie();
            SERIE      = new Serie();
            conn       = new OdbcConnection();
            
            // SelezioniToString walks every slot of SELEZIONE, all 12 sized here.
            ACCESSORIO = new Accessori[31];
            DOCUMENTO  = new Documenti[31];
            PARAMETRO  = new Parametri[12];
            SELEZIONE  = new Selezioni[12];
            GENERALE   = new Generali();
        }

        public string SelezioniToString()
        {
            string outStr = "";

            for (int i = 0; i < SELEZIONE.Length; i++)
            {
                // A selection is skipped when it has no code or its value id is zero; slots 3="A"
                // and 7="B" give "3=A#7=B".
                if (SELEZIONE[i].CODICE != null && SELEZIONE[i].IDVALORE != 0)
                {
                    if ( ! outStr.Equals("") )
                        outStr = outStr + "#";
                    outStr = outStr + SELEZIONE[i].IDPARAMETRO.ToString() + "=" + SELEZIONE[i].CODICE;
                }
            }

            return outStr;
        }



    }

}
