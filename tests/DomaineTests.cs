/*
 * Checks the PMSI record parsers of Quatevia.Lotas.Domaine against lines built by the Lignes
 * helpers, and the conversion helpers of UtilsLoTas. Rha, Sha, Sta, Tra and Ano read fields at set
 * character positions. StaDATA reads ';' columns and StaAVCDATA reads '|' columns. Most tests
 * check the parsed values and then the inputs that must give null: a line of the wrong length, a
 * blank line, a header, or a stay left out by a FINESS or index filter. The Csarr and Ccam
 * constants are shared, so the act splits checked in one test also feed the list formats checked
 * in the last one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quatevia.Lotas.Domaine;
using QUATEVIA.UtilsLoTas;
using Xunit;
using static Quatevia.Lotas.Tests.Lignes;

namespace Quatevia.Lotas.Tests
{
    public class DomaineTests
    {
        /// <summary>
        /// One CSARR act of exactly 33 characters, which the tests read as ABC+123, APP, L1, P1,
        /// P2, 21, 1, 02, 1, 00005, 01, 01, 03 (7+3+2+2+2+2+1+2+1+5+2+2+2 = 33).
        /// </summary>
        private const string Csarr = "ABC+123APPL1P1P221102100005010103";
        /// <summary>
        /// One CCAM act of exactly 19 characters: 0003, DEQP003, 00, 0, 1, 0, 11, 1
        /// (4+7+2+1+1+1+2+1 = 19).
        /// </summary>
        private const string Ccam = "0003DEQP00300010111";

        [Fact]
        public void UtilsLoTas_rend_la_valeur_par_defaut_quand_le_texte_ne_se_convertit_pas()
        {
            // A leading space still converts (" 42" gives 42), but blank or partly numeric text
            // gives the default passed in.
            Assert.Equal(42, UtilsLoTas.SafeConvert<int>(" 42", -1));
            Assert.Equal(-1, UtilsLoTas.SafeConvert<int>("   ", -1));
            Assert.Equal(-1, UtilsLoTas.SafeConvert<int>("4A", -1));
            Assert.Equal(7, UtilsLoTas.ConvertInteger("0007", 0));
            Assert.Equal(0, UtilsLoTas.ConvertInteger("abcd", 0));
            // Dates are eight digits read as day, month, year. Text of another shape falls back to
            // the given default.
            Assert.Equal(new DateTime(2022, 3, 15), UtilsLoTas.Parse2DateTimeOrDefault("15032022", UtilsLoTas.DATE_DEB_DEFAUT));
            Assert.Equal(UtilsLoTas.DATE_FIN_DEFAUT, UtilsLoTas.Parse2DateTimeOrDefault("2022-03-", UtilsLoTas.DATE_FIN_DEFAUT));
            // Day 31 in February is not a valid date, so the default comes back even though the
            // text has the right shape.
            Assert.Equal(UtilsLoTas.DATE_DEB_DEFAUT, UtilsLoTas.Parse2DateTimeOrDefault("31022022", UtilsLoTas.DATE_DEB_DEFAUT));
        }

        [Fact]
        public void Rha_Parse_lit_les_champs_fixes_et_le_score_de_dependance()
        {
            // A line of 214 characters: the 208-character fixed part plus one 6-character
            // diagnosis (DAS). The count of 01 at position 156 and the blank counts at 158 and 161
            // leave the act lists empty.
            Rha rha = Rha.Parse(Ligne(214, (29, "0A13Z1"), (35, "0002"), (63, "0000007"), (70, "002"), (73, "074"), (76, "2"), (82, "0012"),
                (92, "3"), (107, "8"), (109, "1"), (110, "0"), (121, "11010"), (132, "Z501  "), (138, "I693  "), (144, "I639  "),
                (150, "233212"), (156, "01"), (158, "   "), (161, "  "), (208, "R26000")));

            Assert.Equal("0000007", rha.NumSequencielSejour);
            Assert.Equal(2, rha.NumSequenceRhs);
            Assert.Equal(12, rha.Anterior);
            Assert.Equal("0A13Z1", rha.Gmd);
            Assert.Equal("0002", rha.CodeRetour);
            Assert.Equal(74, rha.Age);
            // The code "2" at position 76 is expected to come back as "f".
            Assert.Equal("f", rha.Sexe);
            Assert.Equal(3, rha.TypeHospitalisation);
            Assert.Equal("8", rha.ModeSortie);
            // Week flags are single characters: '1' at 109 gives true and '0' at 110 gives false.
            Assert.True(rha.SemaineDebut);
            Assert.False(rha.SemaineFin);
            // "11010" holds three '1' days, so NbJourneesHorsWE is 3.
            Assert.Equal(3, rha.NbJourneesHorsWE);
            Assert.Equal(new[] { "Z501  ", "I693  ", "I639  " }, new[] { rha.FinalitePprincipale, rha.ManifestationMorbide, rha.AffectionEtiologique });
            Assert.Equal(new[] { 2, 3, 3, 2, 1, 2 }, new[] { rha.DepHabillage, rha.DepDeplacement, rha.DepAlimentation, rha.DepContinence, rha.DepComportement, rha.DepRelation });
            // The score is the sum of the six dependency digits "233212": 2+3+3+2+1+2 = 13.
            Assert.Equal(13, rha.ScoreDependance);
            Assert.Equal(new[] { "R26000" }, rha.ListeDAS);
            Assert.Empty(rha.ListeActesCSARR);
            Assert.Empty(rha.ListeActesCCAM);
            // A blank line one character shorter than the fixed part gives null rather than an
            // object.
            Assert.Null(Rha.Parse(new string(' ', 207)));
        }

        [Fact]
        public void Rha_Parse_coupe_les_actes_CSARR_sur_33_caracteres_avant_les_actes_CCAM()
        {
            Rha rha = Rha.Parse(Ligne(208 + 33 + 19, (156, "00"), (158, "001"), (161, "01"), (208, Csarr), (241, Ccam)));

            ActeCSARR csarr = Assert.Single(rha.ListeActesCSARR);
            Assert.Equal("ABC+123", csarr.CodePrincipal);
            Assert.Equal("03", csarr.ExtensionDocumentaire);
            Assert.Equal("DEQP003", Assert.Single(rha.ListeActesCCAM).CodeCCAM);
        }

        [Fact]
        public void Rha_ParseIndexFinessGeo_lit_les_listes_DAS_CSARR_et_CCAM()
        {
            // This variant expects every field three characters further right than Rha.Parse does
            // (séjour number at 66 instead of 63, age at 76 instead of 73). It also expects the
            // counts at 177, 179 and 182. Two DAS take 12 characters, so the CSARR act starts at
            // 220 and the CCAM act at 253.
            Rha rha = Rha.ParseIndexFinessGeo("990000058", new List<string> { "0000007" }, Ligne(208 + 2 * 6 + 33 + 19,
                (30, "0B24Y2"), (66, "0000007"), (73, "001"), (76, "081"), (82, "1"), (111, "990000058"), (122, "6"), (142, "00111"),
                (171, "111111"), (177, "02"), (179, "001"), (182, "01"), (208, "R26000Z99300"), (220, Csarr), (253, Ccam)));

            Assert.Equal("0B24Y2", rha.Gmd);
            Assert.Equal(81, rha.Age);
            // In this layout the code "1" at position 82 is expected to come back as "m".
            Assert.Equal("m", rha.Sexe);
            Assert.Equal("6", rha.ModeSortie);
            // "00111" holds three '1' days, so NbJourneesHorsWE is 3.
            Assert.Equal(3, rha.NbJourneesHorsWE);
            // "111111" sums to 6.
            Assert.Equal(6, rha.ScoreDependance);
            Assert.Equal(new[] { "R26000", "Z99300" }, rha.ListeDAS);
            ActeCSARR csarr = Assert.Single(rha.ListeActesCSARR);
            // Each CSARR field in order, matching the 33-character split of Csarr.
            Assert.Equal(new[] { "ABC+123", "APP", "L1", "P1", "P2", "21", "1", "02", "1", "00005", "01", "01", "03" },
                new[] { csarr.CodePrincipal, csarr.CodeSupplementaireAppareillage, csarr.CodeModulateurLieu, csarr.CodeModulateurPatientN1,
                    csarr.CodeModulateurPatientN2, csarr.CodeIntervenant, csarr.NombrePatientsEnActeIndividuelNonDedieOuCollectif,
                    csarr.NombreRealisations, csarr.ActeCompatibleAvecSemaine, csarr.DelaiDepuisEntreeDansUM, csarr.NombreReelPatients,
                    csarr.NombreIntervenants, csarr.ExtensionDocumentaire });
            ActeCCAM ccam = Assert.Single(rha.ListeActesCCAM);
            Assert.Equal(new[] { "0003", "DEQP003", "00", "0", "1", "0", "11", "1" },
                new[] { ccam.DelaiDepuisEntreeDansUM, ccam.CodeCCAM, ccam.ExtensionPMSI, ccam.CodePhase, ccam.CodeActivite,
                    ccam.ExtensionDocumentaire, ccam.NombreRealisations, ccam.DateValiditéDeActeCompatibleAvecSemaine });
        }

        [Fact]
        public void Rha_les_filtres_FinessGeo_et_index_rendent_null()
        {
            string ligne = Ligne(208, (66, "0000007"), (111, "990000058"), (177, "00"), (179, "000"), (182, "00"));
            Hashtable index = new Hashtable { { "0000007", "0000007" } };

            // The Hashtable is looked up by séjour number. A different FINESS geo or a séjour
            // absent from the table each gives null.
            Assert.NotNull(Rha.ParseIndexHashtableFinessGeo("990000058", index, ligne));
            Assert.Null(Rha.ParseIndexHashtableFinessGeo("990000033", index, ligne));
            Assert.Null(Rha.ParseIndexHashtableFinessGeo("990000058", new Hashtable { { "0000008", "0000008" } }, ligne));
            Assert.Null(Rha.ParseIndexFinessGeo("990000033", new List<string> { "0000007" }, ligne));
            Assert.Null(Rha.ParseIndexFinessGeo("990000058", new List<string> { "0000008" }, ligne));

            // This line uses the Rha.Parse layout (séjour at 63, FINESS geo at 108), unlike the
            // shifted line above. The FINESS overload keeps it only when that FINESS matches.
            string ligneGeo = Ligne(208, (63, "0000007"), (108, "990000058"), (174, "00"), (176, "000"), (179, "00"));
            Assert.Equal("0000007", Rha.Parse("990000058", ligneGeo).NumSequencielSejour);
            Assert.Null(Rha.Parse("990000033", ligneGeo));
            Assert.Equal("990000058", Rha.ParseFinessGeo(ligneGeo).FinessGeo);
        }

        [Fact]
        public void Sha_lit_le_sejour_seulement_s_il_est_dans_l_index()
        {
            string ligne = LigneSha("0000007");
            // Sha keeps a line only when its séjour number is in the list, as the null for a list
            // holding only 0000001 shows.
            Sha sha = Sha.Parse(new List<string> { "0000001", "0000007" }, ligne);

            Assert.Equal(new[] { "0000007", "1", "8", "6", "8", " ", "1" },
                new[] { sha.NumSequencielSejour, sha.TypeSuite, sha.ModeEntree, sha.Provenance, sha.ModeSortie, sha.Destination, sha.TypeHospitalisation });
            Assert.Equal(26, sha.DureeSejour);
            Assert.Null(Sha.Parse(new List<string> { "0000001" }, ligne));
            Assert.NotNull(Sha.ParseHashtable(new Hashtable { { "0000007", "0000007" } }, ligne));
            Assert.Null(Sha.ParseHashtable(new Hashtable { { "0000001", "0000001" } }, ligne));
            // A line cut to 44 characters is rejected.
            Assert.Null(Sha.Parse(ligne.Substring(0, 44)));
        }

        [Fact]
        public void Sta_et_Tra_lisent_leurs_champs_et_Tra_refuse_une_autre_longueur()
        {
            // The 33-character signature is split 5 + 20 + 8 into SignatureFG, SignatureRHS and
            // SignatureControle. SignatureSta keeps the whole string.
            Sta sta = Sta.Parse(LigneSta("0000007", "F19072008B79AA6D2FC36BA4371059CD7"));
            Assert.Equal(new[] { "990000041", "0000007", "001", "F1A2B", "3C4D5E6F7A8B9C0D1E2F", "3A4B5C6D", "F19072008B79AA6D2FC36BA4371059CD7" },
                new[] { sta.Finess, sta.NumSequencielSejour, sta.NumSequencielRhs, sta.SignatureFG, sta.SignatureRHS, sta.SignatureControle, sta.SignatureSta });
            Assert.Null(Sta.Parse(LigneSta("0000007", "F19072008B79AA6D2FC36BA4371059CD7").Substring(0, 58)));

            // NumSejour comes back trimmed ("S07    " gives "S07"), while NumAdministration is
            // kept padded to 20 characters (13 characters plus 7 spaces).
            Tra tra = Tra.Parse(LigneTra("0000007", "S07    ", "ADM2022000107"));
            Assert.Equal(new[] { "0000007", "S07", "ADM2022000107       " }, new[] { tra.NumSequenceSejour, tra.NumSejour, tra.NumAdministration });
            Assert.Equal(1, tra.NumSequenceRhs);
            // One extra character makes Tra.Parse reject the line, so the length must match
            // exactly.
            Assert.Null(Tra.Parse(LigneTra("0000007", "S07", "ADM") + " "));
        }

        [Fact]
        public void Ano_lit_les_dates_et_rend_un_delai_de_moins_un_sans_date_ou_a_rebours()
        {
            Ano ano = Ano.Parse(LigneAno("0000007", "03012022", "28012022"));
            Assert.Equal("0000007", ano.NumSequencielSejour);
            Assert.Equal(new DateTime(2022, 1, 3), ano.DateEntreeSejour);
            Assert.Equal(new DateTime(2022, 1, 28), ano.DateSortieSejour);
            Assert.Equal(2022, ano.DateEntreeSejourAnnee);
            Assert.Equal("000000000", ano.CodeRetour);
            // Entry on day 3 and exit on day 28 give 26, so both end days are counted.
            Assert.Equal(26, ano.DelaiSejour);

            Assert.Equal(-1, Ano.Parse(LigneAno("0000007", "        ", "28012022")).DelaiSejour);
            Assert.Equal(-1, Ano.Parse(LigneAno("0000007", "03012022", "        ")).DelaiSejour);
            // A missing date on either side, or an exit before the entry, gives -1 rather than a
            // negative or zero delay.
            Assert.Equal(-1, Ano.Parse(LigneAno("0000007", "28012022", "03012022")).DelaiSejour);
            // A blank line of 1089 characters gives null.
            Assert.Null(Ano.Parse(new string(' ', 1089)));
        }

        [Fact]
        public void Ano_les_variantes_indexees_ne_lisent_que_les_sejours_de_l_index()
        {
            // In the indexed variants the séjour number is at 161 and the dates at 171 and 179.
            // Day 3 to day 5 gives 3, counting both ends.
            string ligne = Ligne(1090, (161, "0000007"), (171, "03012022"), (179, "05012022"));

            Assert.Equal(3, Ano.ParseAnoIndex(new List<string> { "0000007" }, ligne).DelaiSejour);
            Assert.Null(Ano.ParseAnoIndex(new List<string> { "0000008" }, ligne));
            Assert.Equal(3, Ano.ParseAnoHashtableIndex(new Hashtable { { "0000007", "0000007" } }, ligne).DelaiSejour);
            // An empty Hashtable holds no séjour, so the line is dropped.
            Assert.Null(Ano.ParseAnoHashtableIndex(new Hashtable(), ligne));
        }

        [Fact]
        public void StaDATA_et_StaAVCDATA_ignorent_l_en_tete_et_lisent_les_colonnes()
        {
            // The header line gives null instead of a record, so a caller can feed a whole file
            // line by line.
            Assert.Null(StaDATA.ParseLigneAvcSSR("finess;finess_ipe;signature;numtas;typech"));
            StaDATA tire = StaDATA.ParseLigneAvcSSR("990000041;990000058;F1A2B;1;P");
            Assert.Equal(new[] { "990000041", "990000058", "F1A2B" }, new[] { tire.FinessPMSI, tire.FinessIPE, tire.SignatureSSR });
            // With only two columns the signature is missing and the line is rejected.
            Assert.Null(StaDATA.ParseLigneAvcSSR("990000041;990000058"));

            Assert.Null(StaAVCDATA.ParseLigneAvcSSR("finess_pmsi|finess_ipe|finess_geo"));
            string[] colonnes = new string[27];
            for (int i = 0; i < colonnes.Length; i++)
            {
                colonnes[i] = "c" + i;
            }
            colonnes[0] = "990000041";
            colonnes[1] = "990000058";
            colonnes[2] = "990000033";
            colonnes[3] = "28012022";
            colonnes[26] = " ";
            // 27 '|' columns: FINESS PMSI, IPE and geo in columns 0 to 2, and the exit date in
            // column 3. Columns 4 to 9, 10 to 15 and 16 to 21 are the three RHS dependency blocks,
            // and signatures sit in columns 22 onward.
            StaAVCDATA avc = StaAVCDATA.ParseLigneAvcSSR(string.Join("|", colonnes));
            Assert.Equal(new[] { "990000041", "990000058", "990000033" }, new[] { avc.FinessPMSI, avc.FinessIPE, avc.FinessGEO });
            Assert.Equal(new DateTime(2022, 1, 28), avc.DateSortie);
            Assert.Equal(new[] { "c4", "c9", "c10", "c15", "c16", "c21" }, new[] { avc.RHS1_habillag, avc.RHS1_relation, avc.RHS2_habillag, avc.RHS2_relation, avc.RHS3_habillag, avc.RHS3_relation });
            Assert.Equal(new[] { "c22", "c23", "c25" }, new[] { avc.RHS1_sign, avc.RHS2_sign, avc.RHS3_sign });
            // List_RHS takes columns 22 to 25, including c24, which none of the RHS1 to RHS3
            // signature fields uses.
            Assert.Equal(new List<string> { "c22", "c23", "c24", "c25" }, avc.List_RHS);
            // With only the first 23 columns the line is rejected.
            Assert.Null(StaAVCDATA.ParseLigneAvcSSR(string.Join("|", colonnes, 0, 23)));
        }

        [Fact]
        public void InfosSejourSSRSortie_met_les_actes_bout_a_bout()
        {
            InfosSejourSSRSortie sortie = new InfosSejourSSRSortie();
            // The act factories of Rha are called directly on the 19- and 33-character strings,
            // without a full RHA line.
            sortie.ListeActesCCAM.Add(Rha.CreateActeCCAM(Ccam));
            sortie.ListeActesCCAM.Add(Rha.CreateActeCCAM("0004AHQP00100010210"));
            sortie.ListeActesCSARR.Add(Rha.CreateActeCSARR(Csarr));

            // Each CCAM act is written as code|realisations|last field, followed by ';' (including
            // after the last act): "0004AHQP00100010210" gives AHQP001|21|0.
            Assert.Equal("DEQP003|11|1;AHQP001|21|0;", sortie.GetListCCAM());
            // CSARR acts are written as
            // code|realisations|delay|intervenant|appareillage|lieu|patient N1|patient N2;
            Assert.Equal("ABC+123|02|00005|21|APP|L1|P1|P2;", sortie.GetListCSARR());
        }
    }
}
