-- Tables read by BadgeParams.loadFromBase and written by saveToTableBadgePARAMS.
CREATE TABLE SITES (
    ID INT NOT NULL
);

CREATE TABLE PARAM_BADGES (
    MODELE_BADGE INT NULL,
    PROX_BADGE_5_CHIFFRES INT NULL,
    autoriser_site_0 INT NULL,
    codeBarreCrypted_only INT NULL,
    proxCrypted_only INT NULL,
    controler_modulo INT NULL,
    noCheckBadgeValidOnTouchPanel INT NULL
);

-- saveToTableBadgePARAMS updates this row and inserts none.
INSERT INTO PARAM_BADGES VALUES (-1, 0, 0, 0, 0, 0, 0);

CREATE TABLE MODELEBADGE_FOR_BADGES (
    badge_debut INT NULL,
    badge_fin INT NULL,
    modelebadge INT NULL
);

CREATE TABLE BADGE_OUBLI_PASSAGE (
    BADGE INT NOT NULL
);
