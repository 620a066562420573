namespace MIVENIX
{
    /// <summary>
    /// Réglages du terminal
    /// </summary>
    public class TouchPanelCongig
    {
        public static TouchPanelCongig config = new TouchPanelCongig();

        /// <summary>
        /// Icône et fond OK / NO sur le message principal du résultat
        /// </summary>
        public bool dupliqueurAffichage = false;

        /// <summary>
        /// Caractères qui encadrent un badge venu d'un lecteur clavier
        /// </summary>
        public char keyboardReaderStartChar = ';';
        public char keyboardReaderEndChar = '?';

        /// <summary>
        /// Code maître accepté par la confirmation au badge de contrôle
        /// </summary>
        public string jokerBadge = "314159";
    }
}
