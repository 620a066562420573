/*
 * Holds the outcome of one access check: a return code, the badge holder with name, badge,
 * division and optional photo, the service balance, the meal amount and an optional meal credit.
 * codeAccesStr turns each return code into the French label shown to the user.
 */
using System.Drawing;

namespace MIVENIX
{
    /// <summary>
    /// Résultat d'un contrôle d'accès
    /// </summary>
    public class CheckAccesInfos
    {
        public enum CodeRetourEnum { AccesAutorise, AccesRefuse, DroitsEpuises }

        public CodeRetourEnum codeRetour;
        public Individu individu;
        public decimal soldeService;
        public decimal montantRepas;
        /// <summary>
        /// Nullable so that a result with no meal credit can be told apart from a credit of zero;
        /// creditRepasExists tests exactly that.
        /// </summary>
        public decimal? creditRepas;
        public bool forceAccessAllowed;

        public bool creditRepasExists() { return creditRepas.HasValue; }
    }

    /// <summary>
    /// Porteur du badge
    /// </summary>
    public class Individu
    {
        public long ID;
        public string NomPrenom = "";
        public string Badge = "";
        public string divisionDes = "";
        public Image photo;
    }

    /// <summary>
    /// Libellé de chaque code retour
    /// </summary>
    public class codeAccesStr
    {
        public static string toString(CheckAccesInfos.CodeRetourEnum code)
        {
            switch (code)
            {
                case CheckAccesInfos.CodeRetourEnum.AccesAutorise: return "Accès autorisé";
                case CheckAccesInfos.CodeRetourEnum.AccesRefuse: return "Accès refusé";
                case CheckAccesInfos.CodeRetourEnum.DroitsEpuises: return "Droits épuisés";
            }
            // Reached only for a value outside the three named codes, such as an integer cast to
            // the enum; the label is then empty.
            return "";
        }
    }
}
