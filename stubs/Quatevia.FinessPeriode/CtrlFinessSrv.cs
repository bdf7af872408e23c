// Remplace la bibliothèque Quatevia.FinessPeriode de l'éditeur (non publiée) : lecture du référentiel FINESS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quatevia.ControlFiness
{
    /// <summary>
    /// Colonnes du référentiel sur lesquelles on recherche.
    /// </summary>
    public enum NomColonne
    {
        Finesspmsi,
        Nofinessjur
    }

    /// <summary>
    /// Une ligne du référentiel FINESS.
    /// </summary>
    public class FinessReferentiel
    {
        public string Finesspmsi { get; set; }
        public string NoFinessJur { get; set; }
        public string NoFinessEta { get; set; }
        public string RaiSocEt { get; set; }
        public string Ssr { get; set; }
        public string Annee { get; set; }
    }

    /// <summary>
    /// Référentiel FINESS : texte délimité par ';' avec une ligne d'en-tête
    /// (finesspmsi, nofinessjur, nofinesseta, raisocet, ssr, annee).
    /// </summary>
    public class CtrlFinessSrv
    {
        public List<FinessReferentiel> LstFinessReferentiel { get; private set; }

        public CtrlFinessSrv(string fichierReferentiel)
        {
            string[] lignes = File.ReadAllLines(fichierReferentiel);
            List<string> entete = lignes[0].Split(';').Select(c => c.Trim().ToLowerInvariant()).ToList();
            LstFinessReferentiel = lignes.Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(';')).Select(c => new FinessReferentiel
            {
                Finesspmsi = c[entete.IndexOf("finesspmsi")].Trim(),
                NoFinessJur = c[entete.IndexOf("nofinessjur")].Trim(),
                NoFinessEta = c[entete.IndexOf("nofinesseta")].Trim(),
                RaiSocEt = c[entete.IndexOf("raisocet")].Trim(),
                Ssr = c[entete.IndexOf("ssr")].Trim(),
                Annee = c[entete.IndexOf("annee")].Trim()
            }).ToList();
        }

        /// <summary>
        /// Lignes dont la colonne vaut la valeur donnée.
        /// </summary>
        public List<FinessReferentiel> RechListFinessParCol(NomColonne colonne, string valeur)
        {
            Func<FinessReferentiel, string> champ = colonne == NomColonne.Finesspmsi ? (Func<FinessReferentiel, string>)(f => f.Finesspmsi) : f => f.NoFinessJur;
            return LstFinessReferentiel.Where(f => champ(f) == valeur).ToList();
        }
    }
}
