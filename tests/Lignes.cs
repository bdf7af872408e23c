/*
 * Builds fixed-width PMSI test records and zips them into a backup archive. Each record starts as
 * a run of spaces, and each value is written over it at a set offset. The record helpers build on
 * Ligne, each with its own length and offsets. Archive writes one entry per extension, and
 * RepertoireTemporaire gives each caller a fresh folder. The assembly attribute above turns off
 * parallel test runs for the whole test assembly.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quatevia.Lotas.Tests
{
    /// <summary>
    /// Lignes de fichiers PMSI posées aux positions que lisent les analyseurs, et archive GENRHA qui les contient.
    /// </summary>
    internal static class Lignes
    {
        internal static string Ligne(int longueur, params (int Position, string Valeur)[] champs)
        {
            // Unset positions stay blank, so passing spaces as a value gives the same result as
            // leaving the field out. Later fields overwrite earlier ones where they overlap. A
            // field that runs past the line's length makes CopyTo throw; for example, a
            // six-character numAdm at 17 in a 53-character TRA line still fits.
            char[] ligne = new string(' ', longueur).ToCharArray();
            foreach (var champ in champs)
            {
                champ.Valeur.CopyTo(0, ligne, champ.Position, champ.Valeur.Length);
            }
            return new string(ligne);
        }

        internal static string LigneTra(string seq, string numSejour, string numAdm)
        {
            return Ligne(53, (0, seq), (7, numSejour), (14, "001"), (17, numAdm));
        }

        internal static string LigneSta(string seq, string signature)
        {
            return Ligne(59, (0, "990000041"), (15, seq), (22, "001"), (26, signature));
        }

        internal static string LigneAno(string seq, string entree, string sortie)
        {
            return Ligne(1090, (21, "000000000"), (63, "2022"), (69, seq), (76, entree), (84, sortie));
        }

        internal static string LigneRha(string seq)
        {
            return Ligne(208, (29, "0A13Z1"), (63, seq), (70, "001"), (73, "074"), (76, "1"), (156, "00"), (158, "000"), (161, "00"));
        }

        internal static string LigneSha(string seq)
        {
            return Ligne(45, (15, seq), (22, "1"), (23, "0026"), (31, "8"), (32, "6"), (33, "8"), (34, " "), (35, "1"));
        }

        /// <summary>
        /// Écrit dans le répertoire une archive de sauvegarde qui contient un fichier par contenu donné (extension → lignes).
        /// </summary>
        internal static string Archive(string repertoire, string nom, params (string Extension, string[] Lignes)[] fichiers)
        {
            Directory.CreateDirectory(repertoire);
            string chemin = Path.Combine(repertoire, nom);
            using (ZipArchive archive = ZipFile.Open(chemin, ZipArchiveMode.Create))
            {
                foreach (var fichier in fichiers)
                {
                    // Entry names always use the same FINESS/year/month prefix, whatever the
                    // archive name. Disposing the writer also closes the entry stream before the
                    // next entry is created.
                    using (StreamWriter ecrivain = new StreamWriter(archive.CreateEntry("990000041.2022.12." + fichier.Extension).Open()))
                    {
                        fichier.Lignes.ToList().ForEach(ecrivain.WriteLine);
                    }
                }
            }
            return chemin;
        }

        internal static string RepertoireTemporaire()
        {
            // The random file name makes every call a new folder, which is not deleted afterwards.
            string repertoire = Path.Combine(Path.GetTempPath(), "lotas_tests", Path.GetRandomFileName());
            Directory.CreateDirectory(repertoire);
            return repertoire;
        }
    }
}
