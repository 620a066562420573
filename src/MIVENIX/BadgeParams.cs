/*
 * Holds badge settings read from the database: accepted site IDs, on/off options, a global badge
 * model and optional model ranges by badge number. loadFromBase loads the sites first and then
 * fills the rest in four try blocks whose catches discard errors, so a failing query leaves that
 * block's values as they were. The SYTEL flag is derived from the global model and can then also
 * be set by the range table. saveToTableBadgePARAMS writes the options and sites back, but not the
 * ranges or useBadgeOubliTicket.
 */
using System;
using System.Collections.Generic;
using DMI;
using System.Data;
using System.Xml.Serialization;

namespace MIVENIX
{
    public class BadgeParams
    {
        public const string TC_314159_PassageManuel = "314159";

        public int[] sitesID;

        /// <summary>
        /// The options below keep their field defaults unless loadFromBase finds the matching
        /// PARAM_BADGES column with a non-null value. A value of 1 means true and any other integer
        /// means false.
        /// </summary>
        public bool prox_badge_5_chiffres;
        public bool useBadgeOubliTicket = false;

        public bool autoriser_site_0 = false;
        public bool codeBarreCrypted_only = false;
        public bool proxCrypted_only = false;
        public bool controler_modulo;

        private bool _haveBadgeSytel = false;
        private bool _haveModeleBadgeRange = false;

        private bool _noCheckBadgeValidOnTouchPanel;

        public ModeleBadge modelebadge = ModeleBadge.ModeleUnknown;

        /// <summary>
        /// Filled by loadFromBase and searched in list order by getModeleBadgeFromRange.
        /// </summary>
        List<BadgeModeleRange> badgeModeleRangeList = new List<BadgeModeleRange>();
        /// <summary>
        /// Both bounds are inclusive. A null bound or model in the table leaves the struct default
        /// of 0.
        /// </summary>
        private struct BadgeModeleRange
        {
            public int debut;
            public int fin;
            public ModeleBadge modele;
        }

        public void loadFromBase(DMISQLInterface dataconnection)
        {
            // Runs outside any try block, so a failure reading SITES reaches the caller before any
            // other setting is loaded.
            LoadSiteID(dataconnection.Select("select ID from SITES"));

            #region PARAM BADGE

            try
            {
                DataTable dt = dataconnection.Select("select * from PARAM_BADGES");
                // The model is reset only after the select succeeds; if the select throws, the
                // previous model is kept.
                modelebadge = ModeleBadge.ModeleUnknown;

                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read, and any further rows are ignored.
                    DataRow row = dt.Rows[0];

                    if (dt.Columns.Contains("MODELE_BADGE") && !row.IsNull("MODELE_BADGE"))
                        modelebadge = (ModeleBadge)(int)row["MODELE_BADGE"];

                    if (dt.Columns.Contains("PROX_BADGE_5_CHIFFRES") && !row.IsNull("PROX_BADGE_5_CHIFFRES"))
                        prox_badge_5_chiffres = (int)row["PROX_BADGE_5_CHIFFRES"] == 1;

                    if (dt.Columns.Contains("autoriser_site_0") && !row.IsNull("autoriser_site_0"))
                        autoriser_site_0 = (int)row["autoriser_site_0"] == 1;

                    if (dt.Columns.Contains("codeBarreCrypted_only") && !row.IsNull("codeBarreCrypted_only"))
                        codeBarreCrypted_only = (int)row["codeBarreCrypted_only"] == 1;

                    if (dt.Columns.Contains("proxCrypted_only") && !row.IsNull("proxCrypted_only"))
                        proxCrypted_only = (int)row["proxCrypted_only"] == 1;

                    if (dt.Columns.Contains("controler_modulo") && !row.IsNull("controler_modulo"))
                        controler_modulo = (int)row["controler_modulo"] == 1;

                    if (dt.Columns.Contains("noCheckBadgeValidOnTouchPanel") && !row.IsNull("noCheckBadgeValidOnTouchPanel"))
                        _noCheckBadgeValidOnTouchPanel = (int)row["noCheckBadgeValidOnTouchPanel"] == 1;
                }
            }
            catch { }

            // Computed outside the try, so it reflects whatever model the block above left,
            // including the previous one if the select failed.
            _haveBadgeSytel = modelebadge == ModeleBadge.ModeleSYTEL;

            #endregion

            #region MODELEBADGE FOR BADGES RANGE

            try
            {
                // Any range row with the SYTEL model also sets the flag when the global model did
                // not.
                if (!_haveBadgeSytel)
                    _haveBadgeSytel =
                        dataconnection.SelectInt("select count(*) as N from MODELEBADGE_FOR_BADGES where MODELEBADGE = " +
                                                 ((int)ModeleBadge.ModeleSYTEL).ToString()) > 0;
                // True whenever the range table has any row, whatever its model.
                _haveModeleBadgeRange =
                    dataconnection.SelectInt("select count(*) as N from MODELEBADGE_FOR_BADGES") > 0;
            }
            catch { }

            try
            {
                // The list is cleared once the table is read, so each call holds only its rows.
                DataTable dt = dataconnection.Select("select * from MODELEBADGE_FOR_BADGES");
                badgeModeleRangeList.Clear();

                foreach (DataRow row in dt.Rows)
                {
                    BadgeModeleRange bmr = new BadgeModeleRange();

                    if (row["badge_debut"] != DBNull.Value)
                        bmr.debut = (int)row["badge_debut"];

                    if (row["badge_fin"] != DBNull.Value)
                        bmr.fin = (int)row["badge_fin"];

                    if (row["modelebadge"] != DBNull.Value)
                        bmr.modele = (ModeleBadge)(int)row["modelebadge"];

                    badgeModeleRangeList.Add(bmr);
                }
            }
            catch { }

            #endregion

            #region BADGE OUBLI PASSAGE

            try
            {
                // Only whether the table has rows matters; its contents are not read.
                useBadgeOubliTicket = dataconnection.SelectInt("select count(*) as N from BADGE_OUBLI_PASSAGE") > 0;
            }
            catch { }

            #endregion
        }

        /// <summary>
        /// The update has no WHERE clause, so every row of PARAM_BADGES gets the same values. SITES
        /// is then emptied and refilled from sitesID, so sitesID must be set before this call.
        /// </summary>
        public void saveToTableBadgePARAMS(DMISQLInterface dataconnection)
        {
            string sqlupdate = "update PARAM_BADGES set " +
                                  "MODELE_BADGE = " + ((int)modelebadge).ToString() + ", " +
                                  "noCheckBadgeValidOnTouchPanel = " + DMIConvert.boolToInt(_noCheckBadgeValidOnTouchPanel) + ", " +
                                  "prox_badge_5_chiffres = " + DMIConvert.boolToInt(prox_badge_5_chiffres) + ", " +
                                  "proxCrypted_only = " + DMIConvert.boolToInt(proxCrypted_only) + ", " +
                                  "autoriser_site_0 = " + DMIConvert.boolToInt(autoriser_site_0) + ", " +
                                  "codeBarreCrypted_only = " + DMIConvert.boolToInt(codeBarreCrypted_only) + ", " +
                                  "controler_modulo = " + DMIConvert.boolToInt(controler_modulo);

            dataconnection.Exec(sqlupdate);

            dataconnection.Exec("delete from SITES");
            foreach (int site in sitesID)
                dataconnection.Exec("insert into SITES (ID) values (" + site.ToString() + ")");
        }

        /// <summary>
        /// Returns the model of the first range, in table order, where debut &lt;= badgeNum &lt;=
        /// fin. With a range of 100 to 199, badge 150 matches and badge 200 does not. Overlapping
        /// ranges resolve to the earlier row, and no match gives ModeleUnknown.
        /// </summary>
        public ModeleBadge getModeleBadgeFromRange(int badgeNum)
        {
            foreach (BadgeModeleRange bmr in badgeModeleRangeList)
                if (badgeNum >= bmr.debut && badgeNum <= bmr.fin)
                    return bmr.modele;

            return ModeleBadge.ModeleUnknown;
        }

        #region SUBFUNCTIONS

        public void LoadSiteID(DataTable ListID)
        {
            // The array length always equals the row count, and only the first column of each row
            // is used.
            sitesID = new int[ListID.Rows.Count];
            for (int x = 0; x < ListID.Rows.Count; x++)
                try
                {
                    sitesID[x] = Int32.Parse(ListID.Rows[x][0].ToString());
                }
                catch
                {
                    // A value that does not parse as an integer becomes site 0 instead of stopping
                    // the load.
                    sitesID[x] = 0;
                }
        }

        public bool haveBadgeSytel { get { return _haveBadgeSytel; } }
        public bool haveModeleBadgeRange { get { return _haveModeleBadgeRange; } }

        public bool checkBadgeValidOnTouchPanel
        {
            get
            {
                // This table flag overrides the model: when it is set, the check is off whatever
                // the model.
                if (_noCheckBadgeValidOnTouchPanel) return false;

                // Returns true for an unknown model, a raw value of 0, the two DMI code-bar models
                // or the DMI prox model. Any other model returns false.
                if (modelebadge == ModeleBadge.ModeleUnknown ||
                    (int)modelebadge == 0 ||
                    modelebadge == ModeleBadge.ModeleCodeBarreDMI10 ||
                    modelebadge == ModeleBadge.ModeleCodeBarreDMI12 ||
                    modelebadge == ModeleBadge.ModeleProxDMI)
                    return true;

                return false;
            }
        }

        public override string ToString()
        {
            // Each site is followed by " - ", so the list ends with a trailing separator.
            // haveModeleBadgeRange is not included in the text.
            string liste_site = "Sites : ";
            foreach (int i in sitesID)
                liste_site = liste_site + i.ToString() + " - ";

            return liste_site + DMIFunctions.newLine() +
                " autoriser_site_0 : " + autoriser_site_0.ToString() + DMIFunctions.newLine() +
                " noCheckBadgeValidOnTouchPanel : " + _noCheckBadgeValidOnTouchPanel.ToString() + DMIFunctions.newLine() +
                " controler_modulo : " + controler_modulo.ToString() + DMIFunctions.newLine() +
                " codeBarreCrypted_only : " + codeBarreCrypted_only.ToString() + DMIFunctions.newLine() +
                " proxCrypted_only : " + proxCrypted_only.ToString() + DMIFunctions.newLine() +
                " modelebadge : " + modelebadge.ToString() + DMIFunctions.newLine() +
                " useBadgeOubliTicket : " + useBadgeOubliTicket.ToString() + DMIFunctions.newLine() +
                " haveBadgeSytel : " + _haveBadgeSytel.ToString() + DMIFunctions.newLine() +
                " prox_badge_5_chiffres : " + prox_badge_5_chiffres.ToString() + DMIFunctions.newLine();
        }
    }
    #endregion
}
