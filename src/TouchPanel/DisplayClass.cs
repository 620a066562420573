/*
 * Turns an access check result into the strings, colour, photo and message type that a result
 * screen shows. DisplayCheckAccesResult copies the holder's fields when there is a holder and
 * formats the balance. It then derives the main message, colour and type from whether the return
 * code equals ValueCodeAcces.VALID. ColorConfig and WaitNewBadge hold static values shared by the
 * whole process.
 */
using System.Drawing;
using MIVENIX;

namespace TouchPanel
{
    /// <summary>
    /// Textes, couleur et photo à afficher pour un résultat de contrôle
    /// </summary>
    public class DisplayClass
    {
        public enum MessageType { checkAccesResultOK, checkAccesResultError, error }

        public string nomprenom = "";
        public string division = "";
        public string solde = "";
        public string credit = "";
        public string badge = "";
        public string mainMsg = "";
        public string secondMsg = "";
        public Color msgColor;
        public Image photo;
        public MessageType messageType;

        public static DisplayClass DisplayCheckAccesResult(CheckAccesInfos ca)
        {
            DisplayClass d = new DisplayClass();
            // Only AccesAutorise counts as allowed; AccesRefuse and DroitsEpuises both give the
            // red refused display, and secondMsg is what still tells them apart.
            bool autorise = ca.codeRetour == ValueCodeAcces.VALID;

            // Sans individu, les textes du porteur restent vides
            if (ca.individu != null)
            {
                d.nomprenom = ca.individu.NomPrenom;
                d.division = ca.individu.divisionDes;
                d.badge = ca.individu.Badge;
                d.photo = ca.individu.photo;
                // The balance uses two decimals in French style, so 150m gives "Solde : 150,00
                // euros"; with no holder it stays empty.
                d.solde = "Solde : " + DMI.DMIConvert.currencyToString(ca.soldeService) + " euros";
                // Unlike the balance, the credit uses the value's own ToString under the current
                // culture, so 8m shows as "Crédit repas : 8" with no decimals.
                if (ca.creditRepasExists())
                    d.credit = "Crédit repas : " + ca.creditRepas.ToString();
            }

            d.mainMsg = autorise ? "Passage autorisé" : "Passage refusé";
            d.secondMsg = codeAccesStr.toString(ca.codeRetour);
            d.msgColor = autorise ? Color.LimeGreen : Color.Red;
            d.messageType = autorise ? MessageType.checkAccesResultOK : MessageType.checkAccesResultError;
            return d;
        }
    }

    public class ColorConfig
    {
        /// <summary>
        /// Fond des formulaires
        /// </summary>
        public static Color backGroundForm = Color.FromArgb(46, 57, 117);
    }

    public class ValueCodeAcces
    {
        /// <summary>
        /// The single return code that the display treats as a granted passage.
        /// </summary>
        public const CheckAccesInfos.CodeRetourEnum VALID = CheckAccesInfos.CodeRetourEnum.AccesAutorise;
    }

    /// <summary>
    /// Badge lu par le reste du programme pendant qu'un formulaire l'attend
    /// </summary>
    public class WaitNewBadge
    {
        /// <summary>
        /// Static, so one value is seen by every form and every reader in the process.
        /// </summary>
        public static string newBadge = "";
    }
}
