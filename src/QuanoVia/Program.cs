/*
 * Books or queries an amount for a personnel number through an SAP RFC call and logs each step to
 * QuanoVia.log. ExecuteSap first turns the integer amount into currency units. It then builds the
 * connection string from its parameters, logs the call inputs, and invokes the proxy. It maps the
 * returned message type to a negative error code, or else returns the result amount. Connector
 * failures are logged and mapped to -99.
 */
using System;
using System.Text;
using RFCTest1;
using System.IO;

namespace QuanoVia
{
    public class Program
    {
        /// <summary>
        /// Returns -1, -2 or -3 for message types E, A and W, and -99 when an RfcException occurs.
        /// Any other outcome returns the output amount scaled by 100.
        /// </summary>
        public Int64 ExecuteSap(String persnummer, Int64 funktion, Int64 betrag, String clnr, String sUser, String sPwd, String sLang, String sHost, String sName, String sDev, String sPersnr)
        {
            RFCTest1.BAPIRET2 rRet;
            
            decimal rOutParam;
            String rWerksParam = "0403";
            decimal rBetrag;
            String drAnf;

            // When funktion is 1, the flag becomes "X" and the incoming amount is forced to zero.
            // Any other value sends an empty flag together with the given amount.
            if (funktion == 1)
            { drAnf = "X"; betrag = 0; }
            else
            { drAnf = ""; }

            // Casting before the division keeps the fraction: 1250 becomes 12.50, whereas integer
            // division would give 12.
            rBetrag = (Decimal)betrag / 100;

            try
            {
                // Built with the parameterless constructor, so ConnectionString must be assigned
                // before the RFC call below.
                RFC_GHTKUE_Proxy1 rMain = new RFC_GHTKUE_Proxy1();
                //Build Sap-Connector-String
                StringBuilder SAPConString = new StringBuilder();
                // Produces space-separated KEY=value pairs, with each value appended exactly as
                // passed in.
                SAPConString.Append("CLIENT=");
                SAPConString.Append(clnr);
                SAPConString.Append(" ");
                SAPConString.Append("USER=");
                SAPConString.Append(sUser);
                SAPConString.Append(" ");
                SAPConString.Append("PASSWD=");
                SAPConString.Append(sPwd);
                SAPConString.Append(" ");
                SAPConString.Append("LANG=");
                SAPConString.Append(sLang);
                SAPConString.Append(" ");
                SAPConString.Append("MSHOST=");
                SAPConString.Append(sHost);
                SAPConString.Append(" ");
                SAPConString.Append("R3NAME=");
                SAPConString.Append(sName);
                SAPConString.Append(" ");
                SAPConString.Append("GROUP=");
                SAPConString.Append(sDev);

                rMain.ConnectionString = SAPConString.ToString();
                
                // Opens the log in append mode, relative to the current working directory; each
                // write reopens and closes the file.
                StreamWriter rLogFile = new StreamWriter("QuanoVia.log", true);
                try
                {
                    // Masks the password before the connection string reaches the log.
                    rLogFile.WriteLine("SAPConString: " + SAPConString.ToString().Replace("PASSWD=" + sPwd, "PASSWD=****"));
                    // This throws if sPersnr or persnummer is null, and such a NullReferenceException
                    // is not caught by the RfcException handler; the finally still closes the log.
                    rLogFile.WriteLine("SAPParameter: " + rBetrag.ToString() + " " + rWerksParam.ToString() + " " + drAnf.ToString() + " " + sPersnr.ToString() + " " + persnummer.ToString());
                }
                finally
                { rLogFile.Close(); }
                
                // Arguments map by position: drAnf goes to Ip_Getsum, persnummer to Ip_Pernr and
                // the fixed plant value to Ip_Werks. sPersnr is only written to the log.
                rMain.Ghtkue_Manf_Maguthaben("", rBetrag, drAnf ,"", "", persnummer, rWerksParam, out rOutParam, out rRet);
                                
                // Concatenates every BAPIRET2 field with no separators, for logging only.
                StringBuilder sBuilder = new StringBuilder();
                sBuilder.Append(rRet.Type);
                sBuilder.Append(rRet.Id);
                sBuilder.Append(rRet.Number);
                sBuilder.Append(rRet.Message);
                sBuilder.Append(rRet.Log_No);
                sBuilder.Append(rRet.Log_Msg_No);
                sBuilder.Append(rRet.Message_V1);
                sBuilder.Append(rRet.Message_V2);
                sBuilder.Append(rRet.Message_V3);
                sBuilder.Append(rRet.Message_V4);
                sBuilder.Append(rRet.Parameter);
                sBuilder.Append(rRet.Row);
                sBuilder.Append(rRet.Field);
                sBuilder.Append(rRet.System);

                rLogFile = new StreamWriter("QuanoVia.log", true);
                rLogFile.WriteLine("LogFunktion Ghtkue_Manf_Maguthaben: " + sBuilder.ToString() + " Betrag: " + rOutParam.ToString());
                rLogFile.Close();

                //Fehlerprüfung anhand des Meldungstyps
                if (rRet.Type == "E") return -1;
                // Any type other than E, A or W, including an empty one, falls through to the
                // success path.
                if (rRet.Type == "A") return -2;
                if (rRet.Type == "W") return -3;

                // The cast truncates toward zero, so 12.3456 becomes 1234.56 and then 1234.
                return (long) (rOutParam * 100); //Betrag in Cent zurückliefern
            }
            catch (SAP.Connector.RfcException ex)
            {
                // Only RfcException is handled here; every other exception reaches the caller.
                StreamWriter rLogFile = new StreamWriter("QuanoVia.log", true);
                rLogFile.WriteLine("Log-Execption-Sap-Connector: " + ex.Message + " " + ex.ErrorCode + " " + ex.HelpLink);
                rLogFile.Close();
                return -99;
            }
        }
    }
}
