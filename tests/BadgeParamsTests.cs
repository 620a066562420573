/*
 * Integration tests for BadgeParams and BadgeBase against a live database reached through
 * MySqlConnector. xUnit builds a new instance for each test, so the constructor empties four
 * tables before every test and refills them with known sites, badge parameters, model ranges and
 * one forgotten badge. Each test then loads a BadgeParams through DMISQLInterface. The tests check
 * what it read, how ranges map badge numbers to models, a save-and-reload round trip and the
 * touch-panel validity rule. The last test checks a stream round trip of one badge.
 */
using System.IO;
using DMI;
using MIVENIX;
using MySqlConnector;
using Xunit;

namespace Tests
{
    public class BadgeParamsTests
    {
        /// <summary>
        /// Each test wipes and refills tables in this database, so it has to be a database set
        /// aside for these tests.
        /// </summary>
        const string Connexion = "Server=localhost;Database=touchpanel;User ID=touchpanel;Password=touchpanel";
        /// <summary>
        /// The instance handed to the code under test; the Exec helper below opens its own
        /// connections so that it can bind parameters.
        /// </summary>
        readonly DMISQLInterface _base = new DMISQLInterface(Connexion);

        static void Exec(string sql, params object[] valeurs)
        {
            using (MySqlConnection cnx = new MySqlConnection(Connexion))
            using (MySqlCommand cmd = new MySqlCommand(sql, cnx))
            {
                for (int i = 0; i < valeurs.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, valeurs[i]);
                cnx.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the model's integer value, the one the database columns hold; for example
        /// ModeleSYTEL is stored as 14.
        /// </summary>
        static void Plage(int debut, int fin, ModeleBadge modele)
        {
            Exec("insert into MODELEBADGE_FOR_BADGES (badge_debut, badge_fin, modelebadge) values (@p0, @p1, @p2)", debut, fin, (int)modele);
        }

        /// <summary>
        /// Sites 1 and 2, model ProxDMI with every flag on but the override, ranges 100-199 DMI10
        /// and 200-299 SYTEL, one forgotten badge.
        /// </summary>
        public BadgeParamsTests()
        {
            // Emptied first so that every test starts from the same rows, whatever an earlier test
            // wrote, such as the save test's site 7.
            foreach (string table in new[] { "SITES", "PARAM_BADGES", "MODELEBADGE_FOR_BADGES", "BADGE_OUBLI_PASSAGE" })
                Exec("delete from " + table);
            Exec("insert into SITES (ID) values (@p0), (@p1)", 1, 2);
            // Values go in the table's column order, so any change to the column layout of
            // PARAM_BADGES breaks this insert.
            Exec("insert into PARAM_BADGES values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", (int)ModeleBadge.ModeleProxDMI, 1, 1, 1, 1, 1, 0);
            Plage(100, 199, ModeleBadge.ModeleCodeBarreDMI10);
            Plage(200, 299, ModeleBadge.ModeleSYTEL);
            // A single row is enough for useBadgeOubliTicket to read as true.
            Exec("insert into BADGE_OUBLI_PASSAGE (BADGE) values (@p0)", 42);
        }

        BadgeParams Charge()
        {
            BadgeParams bp = new BadgeParams();
            bp.loadFromBase(_base);
            return bp;
        }

        [Fact]
        public void LoadFromBase_litToutesLesTables()
        {
            BadgeParams bp = Charge();

            // Site IDs are expected as an int array in the order 1, 2.
            Assert.Equal(new[] { 1, 2 }, bp.sitesID);
            Assert.Equal(ModeleBadge.ModeleProxDMI, bp.modelebadge);
            Assert.True(bp.prox_badge_5_chiffres && bp.autoriser_site_0 && bp.codeBarreCrypted_only && bp.proxCrypted_only && bp.controler_modulo);
            // True although the model is ProxDMI: the 200–299 range is SYTEL, and the second-load
            // test shows the flag dropping once that range is gone.
            Assert.True(bp.haveBadgeSytel);
            Assert.True(bp.haveModeleBadgeRange);
            Assert.True(bp.useBadgeOubliTicket);
            Assert.Contains("modelebadge : ModeleProxDMI", bp.ToString());
        }

        [Fact]
        public void GetModeleBadgeFromRange_bornesIncluses()
        {
            BadgeParams bp = Charge();

            // Both ends of a range match, so 100 and 199 give DMI10 and 200 opens the SYTEL range;
            // 99 and 300 fall outside every range and give ModeleUnknown (-1).
            Assert.Equal(ModeleBadge.ModeleCodeBarreDMI10, bp.getModeleBadgeFromRange(100));
            Assert.Equal(ModeleBadge.ModeleCodeBarreDMI10, bp.getModeleBadgeFromRange(199));
            Assert.Equal(ModeleBadge.ModeleSYTEL, bp.getModeleBadgeFromRange(200));
            Assert.Equal(ModeleBadge.ModeleUnknown, bp.getModeleBadgeFromRange(99));
            Assert.Equal(ModeleBadge.ModeleUnknown, bp.getModeleBadgeFromRange(300));
        }

        [Fact]
        public void SecondLoad_apresChangementDePlage()
        {
            BadgeParams bp = Charge();
            // Changing the table after a first load checks that loading again replaces the ranges
            // instead of adding to them: 250 must now be unknown.
            Exec("delete from MODELEBADGE_FOR_BADGES");
            Plage(100, 199, ModeleBadge.ModeleProxDMI);

            bp.loadFromBase(_base);

            Assert.Equal(ModeleBadge.ModeleProxDMI, bp.getModeleBadgeFromRange(150));
            Assert.Equal(ModeleBadge.ModeleUnknown, bp.getModeleBadgeFromRange(250));
            Assert.False(bp.haveBadgeSytel);
        }

        [Fact]
        public void SaveToTable_puisLoad_memesParametres()
        {
            BadgeParams bp = Charge();
            bp.sitesID = new[] { 7 };
            bp.modelebadge = ModeleBadge.ModeleSYTEL;
            bp.prox_badge_5_chiffres = false;
            bp.controler_modulo = false;

            // The reload is compared through ToString, so only the fields that ToString prints are
            // checked besides sitesID.
            bp.saveToTableBadgePARAMS(_base);
            BadgeParams relu = Charge();

            Assert.Equal(new[] { 7 }, relu.sitesID);
            Assert.Equal(bp.ToString(), relu.ToString());
        }

        [Fact]
        public void CheckBadgeValidOnTouchPanel_selonModeleEtForcage()
        {
            BadgeParams bp = Charge();
            // The seeded ProxDMI model is valid, and so are ModeleUnknown and a raw 0; SYTEL is
            // not.
            Assert.True(bp.checkBadgeValidOnTouchPanel);
            bp.modelebadge = ModeleBadge.ModeleUnknown;
            Assert.True(bp.checkBadgeValidOnTouchPanel);
            // 0 is not a named member; it is tested because the database column can hold 0.
            bp.modelebadge = (ModeleBadge)0;
            Assert.True(bp.checkBadgeValidOnTouchPanel);
            bp.modelebadge = ModeleBadge.ModeleSYTEL;
            Assert.False(bp.checkBadgeValidOnTouchPanel);

            // The update reaches only the database and bp is not reloaded, so a fresh Charge is
            // what sees the override turn validity off even for ProxDMI.
            Exec("update PARAM_BADGES set noCheckBadgeValidOnTouchPanel = @p0", 1);
            Assert.False(Charge().checkBadgeValidOnTouchPanel);
        }

        [Fact]
        public void BadgeBase_allerRetourParUnFlux()
        {
            BadgeBase badge = new BadgeBase("AB3456", 3456, BadgeFonction.BadgeNonConnu, BadgeType.BadgeNonConnu);
            MemoryStream flux = new MemoryStream();
            badge.Serialize(flux);
            // Rewound so that Deserialize reads from the start of what Serialize wrote.
            flux.Position = 0;

            BadgeBase relu = new BadgeBase();
            relu.Deserialize(flux);

            Assert.Equal("AB3456", relu.BadgeLu);
            // The expected DMI format for the number 3456 is a twelve-character digit string.
            Assert.Equal("000000034560", relu.getBadgeNumFormatDMI());
            Assert.Equal(badge.toLogInfos(), relu.toLogInfos());
        }
    }
}
