// Remplace la bibliothèque Quatevia.ePMSI de l'éditeur (non publiée) : signature d'intégrité de l'application.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Quatevia.ePMSI
{
    /// <summary>
    /// Signature des fichiers d'une installation.
    /// </summary>
    public static class ControlIntegrite
    {
        /// <summary>
        /// MD5 (32 caractères hexadécimaux) du contenu, mis bout à bout, des fichiers listés qui existent.
        /// La génération de lotas.sig (LOTAS_SSR_DPA.csproj) suit le même calcul.
        /// </summary>
        public static string CalculVersion(string[] fichiers)
        {
            using (MD5 md5 = MD5.Create())
            {
                foreach (string fichier in fichiers)
                {
                    if (File.Exists(fichier))
                    {
                        byte[] contenu = File.ReadAllBytes(fichier);
                        md5.TransformBlock(contenu, 0, contenu.Length, null, 0);
                    }
                }
                md5.TransformFinalBlock(new byte[0], 0, 0);
                return BitConverter.ToString(md5.Hash).Replace("-", "");
            }
        }
    }
}
