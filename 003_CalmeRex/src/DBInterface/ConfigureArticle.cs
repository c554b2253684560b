namespace CalmeRex.DBInterface
{
    using ConfigureArticles;
    using CalmeRex.Classes;
    using System;
    using System.IO;
    using System.Windows.Forms;

    internal class ConfigureArticle
    {
        private Articoli mArticle;
        private Famiglie mFamily;
        private string sLanguage;
        private string sProductCode;
        private string sArguments = string.Empty;
        private string sFilename = string.Empty;
        private const string sArgumentsFormat = "{0} {1} {2}";
        private const string sResultFilename = "ConfigurationResult.txt";
        private const string sExecutableFilename = "ConfigureArticles.exe";
        private ProductParameters productParameters;
        private char[] cKeyArraySeparator = new char[] { ';', ',' };
        private const string sKeyProductCode = "productCode=";
        private const string sKeyDescriptionEnglish = "descriptionEN=";
        private const string sKeyDescriptionItalian = "descriptionIT=";
        private const string sProductType = "TYPE=";
        private const string sProductExecution = "EXECUTION=";
        private const string sProductVersion = "VERSION=";

        internal ConfigureArticle(Articoli _Article, Famiglie _Family, string _Language, string _ProductCode)
        {
            this.mArticle = _Article;
            this.mFamily = _Family;
            this.sLanguage = _Language;
            this.sProductCode = _ProductCode;
            this.sFilename = Path.Combine(ProgramHub.PathApplicationData, "ConfigurationResult.txt");
            // For language "i" and code "X1" this gives: it X1 "<result path>", with the path
            // quoted so spaces in it stay one argument.
            this.sArguments = string.Format("{0} {1} {2}", _Language.ToUpper().Equals("I") ? "it" : "en", _ProductCode, "\"" + this.sFilename + "\"");
            this.productParameters = new ProductParameters();
        }

        internal Result Execute()
        {
            Result Ok = Result.OK;
            string message = null;
            // A null or empty code yields Error_WrongProductCode, skips the dialog, and then shows
            // the matching message.
            if (string.IsNullOrEmpty(this.sProductCode))
            {
                Ok = Result.Error_WrongProductCode;
            }
            if (Ok == Result.OK)
            {
                using (FormConfigureArticle article = new FormConfigureArticle(new FormConfigureArticle.Arguments
                {
                    sLanguage = this.sLanguage.ToUpper().Equals("I") ? "it" : "en",
                    sProductCode = this.sProductCode,
                    sFilename = this.sFilename
                }))
                {
                    // The dialog's result and Message are read inside the using block, before the
                    // form is disposed.
                    article.ShowDialog();
                    Ok = article.result;
                    message = article.Message;
                }
            }
            if (Ok == Result.OK)
            {
                // ManageResultFile can replace OK through the ref argument with
                // Error_TextFileNotCreated or Error_TextFileException; those are returned without
                // a message box, because the switch is only in the else branch.
                this.ManageResultFile(ref Ok);
            }
            else if (Ok != Result.Error_ConfigurationAborted)
            {
                string message2 = string.Empty;
                switch (Ok)
                {
                    case Result.Error_ArgumentNumber:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_ArgumentNumber:testo");
                        break;

                    case Result.Error_WrongLanguage:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_WrongLanguage:testo");
                        break;

                    case Result.Error_WrongProductCode:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_WrongProductCode:testo");
                        break;

                    case Result.Error_WrongFilename:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_WrongFilename:testo");
                        break;

                    case Result.Error_SeriesNotValid:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_SeriesNotValid:testo");
                        break;

                    case Result.Error_ConfigurationAborted:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_ConfigurationAborted:testo");
                        break;

                    case Result.Error_HTTPConnection:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_HTTPConnection:testo");
                        break;

                    // Any other value, such as ConfiguringArticle or Error_ResultNotValid coming
                    // from the dialog, shows the generic unknown-error text.
                    default:
                        message2 = ProgramHub.LanguageItem("ErrorMessage.Error_Unknown:testo");
                        break;
                }
                // The dialog's own detail, when present, is added on a new line under the
                // localized text.
                if (!string.IsNullOrEmpty(message))
                {
                    message2 = message2 + "\n" + message;
                }
                MessageBox.Show(message2, ProgramHub.LanguageItem("ErrorMessage:testo"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return Ok;
        }

        private void ManageResultFile(ref Result _result)
        {
            // If the file is missing, the method returns at once and leaves mArticle and
            // productParameters unchanged.
            if (!System.IO.File.Exists(this.sFilename))
            {
                _result = Result.Error_TextFileNotCreated;
                return;
            }
            try
            {
                this.productParameters.sFileText = System.IO.File.ReadAllText(this.sFilename);
                // Defaults are set before parsing: empty code and descriptions, and "-" for type,
                // execution and version, so a missing key keeps its default.
                this.productParameters.sProductCode = string.Empty;
                this.productParameters.sDescriptionEnglish = string.Empty;
                this.productParameters.sDescriptionItalian = string.Empty;
                this.productParameters.sProductType = "-";
                this.productParameters.sProductExecution = "-";
                this.productParameters.sProductVersion = "-";
                // Splitting "productCode=X1;TYPE=A,VERSION=2" gives three pieces, so code becomes
                // X1, type A and version 2, while execution stays "-". Keys are matched
                // case-sensitively anywhere in a piece, the first matching key in this chain wins,
                // and a repeated key keeps its last value.
                foreach (string str in this.productParameters.sFileText.Split(new char[] { ';', ',' }))
                {
                    if (str.Contains("productCode="))
                    {
                        this.productParameters.sProductCode = str.Replace("productCode=", "");
                    }
                    else if (str.Contains("descriptionEN="))
                    {
                        this.productParameters.sDescriptionEnglish = str.Replace("descriptionEN=", "");
                    }
                    else if (str.Contains("descriptionIT="))
                    {
                        this.productParameters.sDescriptionItalian = str.Replace("descriptionIT=", "");
                    }
                    else if (str.Contains("TYPE="))
                    {
                        this.productParameters.sProductType = str.Replace("TYPE=", "");
                    }
                    else if (str.Contains("EXECUTION="))
                    {
                        this.productParameters.sProductExecution = str.Replace("EXECUTION=", "");
                    }
                    else if (str.Contains("VERSION="))
                    {
                        this.productParameters.sProductVersion = str.Replace("VERSION=", "");
                    }
                }
                this.mArticle.ID = this.mFamily.ID;
                this.mArticle.Produttore = "CALTADOR";
                this.mArticle.Codice = this.productParameters.sProductCode;
                this.mArticle.Descrizione = this.sLanguage.ToUpper().Equals("I") ? this.productParameters.sDescriptionItalian : this.productParameters.sDescriptionEnglish;
                this.mArticle.Quantita = "1";
                this.mArticle.Icona = this.mFamily.ICONA;
                this.mArticle.id_fam = this.mFamily.ID.ToString();
                // With the example above this stores "A,-,2".
                this.mArticle.paramConfigurati = this.productParameters.sProductType + "," + this.productParameters.sProductExecution + "," + this.productParameters.sProductVersion;
            }
            catch
            {
                // Any exception from reading, parsing or filling ends here; fields assigned before
                // the throw keep their new values.
                _result = Result.Error_TextFileException;
            }
        }

        /// <summary>
        /// ProductParameters is a struct, so this getter returns a copy, and changes made to it do
        /// not reach the stored fields.
        /// </summary>
        internal ProductParameters Parameters
        {
            get
            {
                return this.productParameters;
            }
        }

        internal enum Result
        {
            /// <summary>
            /// OK is the first member, so it is also the default value of Result.
            /// </summary>
            OK,
            ConfiguringArticle,
            Error_ArgumentNumber,
            Error_WrongLanguage,
            Error_WrongProductCode,
            Error_WrongFilename,
            Error_SeriesNotValid,
            Error_ConfigurationAborted,
            Error_HTTPConnection,
            Error_ResultNotValid,
            Error_TextFileNotCreated,
            Error_TextFileException
        }

        /// <summary>
        /// Holds the raw file text and the values parsed from it by ManageResultFile.
        /// </summary>
        internal struct ProductParameters
        {
            internal string sFileText;
            internal string sProductCode;
            internal string sDescriptionEnglish;
            internal string sDescriptionItalian;
            internal string sProductType;
            internal string sProductExecution;
            internal string sProductVersion;
        }
    }
}
