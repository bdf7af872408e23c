/*
 * Reads the expected integrity string from lotas.sig in the startup folder and compares it with a
 * value computed over a fixed set of files. A mismatch shows an error message but does not stop
 * anything. The stored string is returned in every case.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Quatevia.Lotas;
using Quatevia.ePMSI;
using Message = LOTAS.Message;

namespace Quatevia.Lotas
{
    public static class Signature
    {
        public static string CalculVersion()
        {
            StreamReader monStreamReader = null;
            string ChaineIntegrite = "";         
            // The reader is opened before the try, so a missing lotas.sig throws before the
            // finally block exists to close anything.
            monStreamReader = new StreamReader(Application.StartupPath + "\\lotas.sig", System.Text.Encoding.Default);
            string Ligne = string.Empty;

            try
            {
                while ((Ligne = monStreamReader.ReadLine()) != null)
                {
                    // Only the last line read is kept, and its characters from index 10 through 41
                    // are taken. A line shorter than 42 characters makes Substring throw
                    // ArgumentOutOfRangeException.
                    ChaineIntegrite = Ligne.Substring(10, 32);
                }
                // Eleven files from the startup folder, including the executable itself, are the
                // input for the computed value.
                string[] _listeDLL = { Application.StartupPath + "\\Quatevia.ePMSI.dll",
                                       Application.StartupPath + "\\Quatevia.FinessPeriode.dll",
                                       Application.StartupPath + "\\Quatevia.LotasBase.dll",
                                       Application.StartupPath + "\\Quatevia.Outils.ParamRep.dll",
                                       Application.StartupPath + "\\Quatevia.Outils.ZipLib.dll",
                                       Application.StartupPath + "\\QUATEVIA.UtilsLoTas.dll",
                                       Application.StartupPath + "\\DOMAINE.dll",
                                       Application.StartupPath + "\\log4net.dll",
                                       Application.StartupPath + "\\LOTAS_SSR_DPA.exe",
                                       Application.StartupPath + "\\SERVICE.dll",
                                       Application.StartupPath + "\\ZipForge2003.dll"                   
                };

                Ligne = ControlIntegrite.CalculVersion(_listeDLL);

                // The computed value is appended to the error message so it can be compared with
                // the stored string.
                if (ChaineIntegrite != Ligne)
                {
                    MessageBox.Show(Message.VERSION_INCORRECT + Ligne, "Erreur", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                }

                // The string read from the file is returned, not the computed one, even after a
                // mismatch.
                return ChaineIntegrite;
            }

            catch
            {
                throw;
            }

            finally
            {
                if (monStreamReader != null) monStreamReader.Close();
            }

        }

    }
}
