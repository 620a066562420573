namespace MIVENIX
{
    /// <summary>
    /// Fonction du badge lu
    /// </summary>
    public enum BadgeFonction { BadgeNonConnu }

    /// <summary>
    /// Type du badge lu
    /// </summary>
    public enum BadgeType { BadgeNonConnu }

    /// <summary>
    /// Modèle de badge ; la valeur est celle des colonnes MODELE_BADGE et MODELEBADGE en base.
    /// ModeleUnknown n'est pas 0 : la base peut contenir 0.
    /// </summary>
    public enum ModeleBadge
    {
        ModeleUnknown = -1,
        ModeleCodeBarreDMI10 = 1,
        ModeleCodeBarreDMI12 = 2,
        ModeleProxDMI = 3,
        ModeleSYTEL = 14
    }
}
