/*
 * Holds the game's French screen text as public static fields. There are single strings for
 * messages and labels, string arrays where an entry's position selects a line, and one jagged
 * array indexed by row and column. The class has no methods, so callers read the fields directly
 * and index the arrays themselves; the order of entries in each array is the only key to its
 * lines. Some entries are whole sentences, while others are fragments with leading or trailing
 * spaces or newlines for joining with names and numbers, and a few carry %1 or X markers that stay
 * in the stored text. No field is const or readonly, so any assignment from anywhere replaces the
 * text that every later reader sees.
 */
using UnityEngine;

//Used to create readable text for on screen
public class Text2FR{
	/// <summary>
	/// The %1 marker is stored as part of the text and nothing in this class fills it in. A caller
	/// has to replace "%1" with the card count before display, or the marker shows on screen as
	/// written.
	/// </summary>
	public static string minimumCards = "Vous devez avoir au moins %1 de cartes dans votre deck à battre.";
	/// <summary>
	/// The count of five is written into the sentence rather than inserted. If boosts ever last a
	/// different number of raids, this text and getBoost below have to be edited by hand to match.
	/// </summary>
	public static string battleBoosts = "Sélection d'un coup de pouce fournira ses effets pour vos 5 prochains raids.";
	public static string boostsDarkMatter = "Assurez-vous que vous entrez dans un combat avec la matière noire assez pour ne pas passer à côté de boosts.";
	public static string activeBoost = "Boostez active";
	/// <summary>
	/// The text ends with a newline and then a lone "5", so the label shows that digit on a second
	/// line of its own.
	/// </summary>
	public static string getBoost = "Déverrouiller pour 5 Battles \n5";
	/// <summary>
	/// The minus sign is part of the text, so %1 takes the magnitude. Replacing %1 with 3 gives "-3
	/// d'énergie", while passing -3 would give "--3 d'énergie".
	/// </summary>
	public static string energyUse = "-%1 d'énergie"; 		
	/// <summary>
	/// The plus sign is part of the text, just as the minus sign is in energyUse. For example, %1
	/// replaced by 2 reads "+2 l'énergie".
	/// </summary>
	public static string energyGain = "+%1 l'énergie"; 
	
	/// <summary>
	/// There are thirteen entries, at indices 0 to 12. The comma after the last string is legal in
	/// a C# array initializer and adds no element, so reading index 13 or higher throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string[] boostEffects = new string[] { 
		"Les armes de base infligent le double de dégâts contre les petites cibles.",
		"Les armes à projectiles ont deux fois plus de munitions.",
		"Les armes de la bobine traiter le double de dégâts contre les grandes cibles.",
		"Lasers et Lances obtenir 50% de pénétration de blindage.",
		"Torpilles obtenir une zone d'effet des dégâts explosion.",
		"Armes ferroviaires obtiennent 50% Gamme supplémentaire.",
		"Armes plasma traitent 50% de dégâts supplémentaires aux cibles non blindées.",
		"Armes Ion traitent le double de dégâts aux boucliers.",
		"Toutes les petites cartes co??tent 1 de moins d'énergie à l'autre.",
		"Dommages Card a un effet réduit sur ??????les bateaux de chasse.",
		"Réduit les dégâts de carte distribuée aux navires lourds.",
		"Donne vaisseaux capitaux de 50% d'armure supplémentaire.",
		"Doubles lancer taux d'avions de chasse.",
	
	};

    public static string startBattle = "Commencez bataille"; 
    public static string WEBSITE_AND_FEEDBACK = "Site Web et commentaires";
    /// <summary>
    /// Capitalised and ending in a space so a name can follow directly at the start of a sentence.
    /// The lowercase ofThe further down holds the same words for use mid-sentence.
    /// </summary>
    public static string OF_THE = "Du ";
    /// <summary>
    /// %1 is left in the stored text for the account name. The embedded newline puts the last word
    /// on a second line.
    /// </summary>
    public static string LOGGING_INTO_ACCOUNT = "Connexion au compte %1\nConnexion";
    
    public static string BACK = "Retour";
    public static string CONNECTION_LOST = "Désolée, la connexion au serveur a été interrompue.";
    public static string CLICK_TO_CONTINUE = "Appuyez pour continuer";
    public static string FINDING_SERVER = "Identification du serveur";
    
    //Checkbox
    public static string SAVE_PASSWORD = "Enregistrer le mot de passe?";
    public static string SAVE_USERNAME = "Enregistrer le nom d'utilisateur?";
	//Login Errors
    public static string FAILED_TO_LOGIN = "Echec de la connexion au compte %1!";
    /// <summary>
    /// The leading newline lets this line be appended to an earlier message and still start on a
    /// line of its own. The same holds for the next three strings.
    /// </summary>
    public static string COULDNT_CONNECT = "\nImpossible de se connecter au serveur.";
    public static string TRY_CONNECT_AGAIN = "\nImpossible de finaliser la connexion, veuillez réessayer.";
    public static string USER_OR_PASS_WRONG = "\nNom d'utilisateur ou mot de passe incorrect.";
    public static string USERNAME_EXISTS = "\nLe nom d'utilisateur existe déjà.";
	//No Connection
    public static string ISSUE_CONNECTING = "\n\nIl semble y avoir un problème de connexion  à internet, StarPigs requière une connexion à Internet pour le contenu multijoueur.";
    public static string RETRY = "Réessayer";
    public static string SELECT_A_TARGET = "Sélectionner une cible";
    
    //Store
    public static string COMM_WITH_STOREKIT = "En communication avec le StoreKit";
    public static string PURCHASE_CANCELLED = "Votre achat a été annulé.";

    
    /// <summary>
    /// Twenty-one entries, indices 0 to 20, with no index markers. Inserting a line in the middle
    /// shifts every later index and changes what each caller gets. Index 20 holds a newline, so
    /// that label spans two lines.
    /// </summary>
    public static string[] titleText = {
        "Armes",
        "Améliorations", 
        "TIMER D'AMELIORATION",
        "PRÊT",
        "Evasion",
        "Blindage",
        "Bouclier",
        "Rang",
        "Modules",
        "Dégats",
        "Portée",
        "Ajouter",
        "Effacer",
        "Acheter",
        "Banques données",
        "Arsenal du vaisseau",
        "Batailles de mission",
        "Alliances",
        "Base",
        "Etendre la flotte",
        "WAR\nMagasin",
    };
        
    /// <summary>
    /// Each of these five qualifiers ends in a space so it can be placed straight before a name.
    /// For example, ELITE followed by a ship name reads "Elite " plus the name with no extra
    /// spacing.
    /// </summary>
    public static string ARMOURED = "Blindé ";
    public static string ELITE = "Elite ";
    public static string LEGENDARY = "Légendaire ";
    public static string ENHANCED = "Amélioré ";
    public static string RARE = "Rare ";
    public static string REACHED_LEVEL = "Niveau atteint:";
    public static string NEW_UNLOCKS = "Nouveaux objets débloqués";
    public static string CONTINUE = "Continuer";
    public static string MAX = "Max";
    /// <summary>
    /// MinMerc and MaxMerc are separate from MAX above and carry their own abbreviation dots, so
    /// changing one does not change the others.
    /// </summary>
    public static string MinMerc = "MIN.";
    public static string MaxMerc = "MAX.";
    
	public static string RETALIATION = "Représailles";

    public static string HIRE = "ENGAGER";
    public static string RANDOM_ALLIANCE = "Aléatoire";

    //Defense station
    public static string STATION_HAS_NO_GUNS = "Votre station de défense n'a actuellement aucune arme!";
    /// <summary>
    /// The three defence-station lines are plain sentences with no markers or joining spaces.
    /// </summary>
    public static string UNWANTED_STATION_CARDS = "Utilisez les cartes indésirables pour alimenter votre station.";
    public static string NO_CARDS_FOR_THIS_UPGRADE = "Vous n'avez aucune carte qui puisse alimenter cette section de la station.";

    /// <summary>
    /// Twenty-six entries, indices 0 to 25. Index 0 holds the text for a station that has not been
    /// built, so tier lookups that start at 1 skip it. Any index above 25 throws.
    /// </summary>
    public static string[] stationChassisName = {
        "Station non construite",
        "Plateforme d'arme prototype",
        "Plateforme d'arme légère",
        "Plateforme d'arme",
        "Plateforme d'arme lourde",
        "Plateforme d'arme améliorée",
        "Station de défense basique",
        "Station de défense lourde",
        "Station de défense améliorée",
        "Station de défense améliorée",
        "Base d'espace lointain basique",
        "Base d'espace lointain lourde",
        "Base d'espace lointain améliorée",
        "Base d'espace lointain avancée",
        "Plateforme de guerre lourde",
        "Plateforme de guerre améliorée",
        "Plateforme de guerre avancée",
        "Base Star légère",
        "Base Star lourde",
        "Base Star améliorée",
        "Base Star avancée",
        "Super Base Star",
        "Lune de guerre",
        "Lune de guerre améliorée",
        "Lune de guerre avancée",
        "Lune de guerre ultime",
    };

    /// <summary>
    /// Five entries, the same count as the rows of stationGotEffects, so an index from 0 to 4 is
    /// valid in both arrays.
    /// </summary>
    public static string[] stationGroupNames = {
        "Tourelles légères",
        "Tourelles lourdes",
        "Escorte de chasseurs",
        "Tourelles à missiles",
        "Plaque de blindage",
    };

    /// <summary>
    /// A jagged array: the first index (0 to 4) picks a row and the second (0 to 5) picks an entry
    /// in that row. Column 0 of every row is an empty string. For example, stationGotEffects[2][0]
    /// yields "" and stationGotEffects[2][3] yields "Escorte de bombardier".
    /// </summary>
    public static string[][] stationGotEffects = {
        new string[] { "", "Tourelles à canon", "Tourelles à bobine", "Tourelles à laser supplémentaires", "Tourelles à rail", "Tourelles Flak supplémentaires" },
        new string[] { "", "Tourelles à canon", "Tourelles à canon lourd", "Tourelles à lance supplémentaires", "Tourelles à rail", "Tourelles à Plasma" },
        new string[] { "", "Escorte légère", "Escorte lourde", "Escorte de bombardier", "Escorte dintercepteurs", "Baies de lancement de chasseur" },
        new string[] { "", "Batterie de missiles", "Batterie de missiles lourds", "Missiles avancés", "Missiles avancés lourds", "Tourelles à proton" },
        new string[] { "", "Blindage additionnel", "Blindage robuste", "Blindage à énergie", "Blindage à bouclier", "Blindage ultime" },
    };

    /// <summary>
    /// Forty-three entries, indices 0 to 42. Index 0 and index 4 hold the same text. Indices 36 to
    /// 38 repeat words found at titleText indices 4 to 6, but they are separate strings, so editing
    /// one array leaves the other unchanged.
    /// </summary>
    public static string[] buttonText = {
        "NOUVEAU PERSONNAGE",
        "SE CONNECTER AVEC",
        "COMPTE EXISTANT",
        "Nouveau compte",
        "NOUVEAU PERSONNAGE",
        "Entrer le nom d'utilisateur",
        "Entrer votre mot de passe StarPigs",
        "Nom d'utilisateur enregistré",
        "Mot de passe enregistré",
        "Choisir ce personnage",
        "Se connecter avec un compte existant",
        "Entrer un nom d'utilisateur",
        "Entrer un mot de passe",
        "Réentrer le mot de passe",
        "Jouer",
        "Veuillez entrer un mot de passe.",
        "Enregister un nouveau compte",
        "Préc",
        "Suiv",
        "Choisir un autre personnage",
        "Retraite tactique",
        "Retour au menu",
        "Cibler",
        "Commencez l'attaque!",
        "Voler",
        "Attaquez!",
        "RAID FURTIF",
        "LANCER UN DUEL",
        "Supprimer les cartes indésirables",
        "Annuler la suppression",
        "Les banques de données sont pleines. Supprimez les cartes indésirables pour libérer de l'espace.",
        "Gagnez des batailles contre des cartes gratuites",
        "OBETNIR DES CARTES GRATUITES",
        "Revenez demain pour plus de cartes gratuites",
        "Chassis de vaisseau",
        "Accélérer",
        "Evasion",
        "Blindage",
        "Bouclier",
        "Amélioration de chargement",
        "Emplacement de module",
		"Les améliorations de chassis sont verrouillées jusqu'au niveau 4",
		"Arme déverrouillée",
    };

    /// <summary>
    /// Sixty-four entries, indices 0 to 63. The trailing number comments count from one, not zero:
    /// the entry marked 20 sits at index 19 and the entry marked 64 at index 63. Look up by index,
    /// not by the marker.
    /// </summary>
    public static string[] tutorialText = {
        "Bienvenue à l'Arsenal, Monsieur!\nJe suis là pour répondre à tous vos besoins en armes.",
        "J'ai fourni les moyens d'améliorer les armes sur vos vaisseaux",
        "Appuyez sur le bouton Améliorer!",
        "Vous pouvez améliorer et les dégats et la portée des vaisseaux.",
        "Essayez d'améliorer votre canon principal.",
        "Appuyez sur le bouton Améliorer!",
        "Pour plus d'améliorations, il vous faudra attendre que nos systèmes soient de nouveau prêts ou utiliser de la Matière Sombre.",
        "Arrêtez de lambiner ici et allez aux Banques de Données!\nJ'ai d'autres vaisseaux pour votre flotte.",
        "Bon retour, Monsieur!\nJ'aimerais vous montrer comment équiper de nouvelles armes sur les vaisseaux.",
        "Choisissez la nouvelle Corvette Cormorant à droite de l'écran.",
        "Quittez l'écran Améliorer en appuyant sur le bouton Chassis de vaisseau.",
        "Quittez l'écran Armes en pressant le bouton Chassis de vaisseau.", 
        "Vous pouvez appuyer sur le bouton Armes pour voir ce qui est disponible pour le vaisseau sélectionné.",
        "Vous pouvez ici déverrouiller de nouvelles armes et les ajouter à votre vaisseau.",
        "Des armes différentes peuvent s'avérer utiles dans des situations différentes.\nLa défense Flak peut descendre les missiles alors que le canon de base inflige plus de dommages.", //15
        "Bienvenue à la bataille, Capitaine!",
        "Vous rappelez-vous de votre entrainement au combat?",
        "Non! Et bien, ça ne sera pas un problème. Je vais charger un ESPACE-HEX pour vous.",
        "Voici l'ESPACE-HEX, vous pouvez voir vos destroyers sur la gauche.\nOn peut aussi voir les éclaireurs Snail.",
        "Vous pouvez commander vos vaisseaux en cliquant simplement sur eux puis en choisissant une destination.", // 20
        "Votre destroyer est à présent à côté de l'éclaireur Snail. Choisissez-le comme cible.",
        "Parfait!\nMaintenant sélectionnez votre destroyer comme attaquant.",
        "Vous êtes prêt à engager l'ennemi!\nPressez le gros bouton pour attaquer.",
        "Maintenant qu'un des Snail a été vaporisé, déplacez votre destroyer vers les deux autres.", 
        "En utilisant l'ESPACE-HEX, vous pouvez accélerer le combat en attaquant plusieurs ennemis à la fois.", //25
        "Essayez de sélectionner les deux éclaireurs Snail restants.",
        "Maintenant sélectionnez votre destroyer comme attaquant à nouveau.",
        "Tout ce qu'il reste à faire, c'est d'attaquer!",
        "Bien joué, avec ces Snail hors de notre route, nous sommes plus près de rejoindre la guerre!",
        "Les Snail nous surpassent en force cette fois. Vous devez regrouper vos forces.", // 30
        "Sélectionnez des vaisseaux de votre flotte et placez-les dans l'ESPACE-HEX,",
        "Soyez prudent, utilisez vos chasseurs pour faire du repérage.",
        "Il y a beaucoup plus de Snail sur le chemin, essayez de les repousser le plus vite possible.",
        "Sélectionner un squadron de vaisseaux.", 
        "Choisissez un espace vide comme destination!", // 35
        "Choisissez un secteur à capturer!",
        "Bon boulot, Capitaine!\nMais vous aurez besoin d'une force de frappe plus grande.",
        "Avant de continuer à nettoyer la zone des Snail. Rendez-vous aux Banques de Données.",
        "Vous utilisez les Banques de Données pour renforcer votre flotte de bataille.\nRendez-vous y maintenant.",
        "Nos chercheurs ont developpé de nouvelles technologies.\nRendez-vous à l'arsenal pour y jeter un oeil.", // 40
        "Vous vous êtes suffisamment bien débrouillés pour gagner de nouveaux vaisseaux pour votre flotte.\nRendez-vous aux BANQUES DE DONNEES pour les recevoir.",
        "Vos efforts vous ont ouvert le chemin vers la guerre! Mais avant cela, les chercheurs ont besoin de vous voir.\nRendez-vous à l'ARSENAL.",
        "Vous vous débrouillez très bien dans les batailles mais nos ressources limitées ne dureront pas éternellement.",
        "Chaque vaisseau que vous envoyez à la bataille est piloté par de braves Pigs qui risqueront tout pour vous.",
        "Vu que tous les commandants de notre flotte ont besoin de pilotes, nous avons décidé de partager les recrues en fonction de votre talent en tant que chef.", // 45
        "Vous pouvez voir une barre tout en bas à gauche de votre écran.",
        "Cette barre indique combien de pilotes vous avez et de combien vous avez besoin.", 
        "Si vous n'avez pas assez de pilotes, voici ce qui se passera...",
        "Pour réquisitionner plus de pilotes et d'autres ressources tandis que notre technologie se développe; rendez-vous à l'écran Base.",
        "Accès à la guerre JcJ verrouillée.\nBattez les Snail restants autour de Porkulon 2B pour y avoir accès!", // 50
        "Ici nous serons en mesure de défier d'autres flottes en combat et d'aller sur des missions spéciales.",
        "Bien sûr, avec les Snail autour de Porkulon 2B, la route pour la guerre nous est fermée.", // 52
        "Donc allez-y et prenez votre flotte pour écraser les Snail!\nLa guerre a besoin de vous!",
        "Ca y est! Les Snail ont été suffisamment repoussés de Porkulon 2B pour que vous rejoingnez la guerre porprement dite!", // 54
        "Vous pouvez soit continuer de combattre les Snail, soit vous lancer dans la guerre!", // 55
        "Ces Snail se regroupent après l'attaque initiale.\nUn seul destroyer n'y suffira pas.", // 56
        "Je vous ai fourni d'autres vaisseaux à utiliser.\nSélectionnez simplement ces nouveaux vaisseaux pour les ajouter à votre flotte.", // 57
        "Super, vous êtes maintenant parés pour continuer à détruire les Snail.\nRendez-vous sur la page MISSIONS pour continuer.", // 58
        "Votre prochaine mission va vous emmener dans une ceinture d'astéroïdes, vous devez ajouter ces nouveaux chasseurs à votre flotte.", // 59
        "Votre flotte est prête pour la bataille.\nRendez-vous sur la page MISSIONS pour continuer.", // 60
        "Chaque jour, vous pouvez gagner plus de vaisseaux pour votre flotte en remportant des duels.", // 61
        "Trois victoires débloqueront ces vaisseaux.\nRecevez vos cartes gratuites maintenant.", // 62
        "Vous pouvez aussi utiliser de la Matière Sombre pour avoir plus de cartes.", //63
        "Remporter un défi supplémentaire nous permettra d'entrer dans la guerre.\nLorsque vous serez prêt, rendez-vous sur la page MISSIONS.", // 64
    };

    /// <summary>
    /// Six entries whose trailing comments match their zero-based index. Index 0 is an empty
    /// string, so a lookup there returns nothing rather than throwing. The other entries are
    /// "Label: value" lines joined by newlines, with a closing sentence last.
    /// </summary>
    public static string[] resDescriptions = {
        "",      // 0
        "Couleur: Jaune\nRareté: Commune\nToxicité: Aucune\nSource: Cratères de lave\nUtilisée pour les lasers et les vaisseaux avancés.",  // 1
        "Couleur: Rouge\nRareté: Non-commune\nToxicité: Aucune\nFait intéressant: Aucun\nFait des alliages super résistants pour les vaisseaux plus gros.",  // 2
        "Couleur: Vert\nRareté: Rare\nToxicité: Elevée\nAutre emploi: Peinture pour Zombie\nAdapté pour les armes nucléaires.",  // 3
        "Couleur: Argent\nRareté: Haute\nUn matériau étonnamment résistant requis pour les vaisseaux avancés.", // 4
        "Couleur: Bleu\nRareté: Légendaire\nEmplois : Tout ce qui est vraiment puissant." // 5
    };
    
    /// <summary>
    /// Forty-six entries, indices 0 to 45, with trailing comments equal to the index. Indices 0, 1,
    /// 9, 10, 12, 17, 26, 31 and 33 hold empty strings, so those lookups yield blank text. Entries
    /// 36 to 45 are single sentences without the stat lines the earlier entries carry.
    /// </summary>
    public static string[] wepDescriptions = {
    	"", // 0
    	"", // 1
        "Dommage: Faible\nPortée: Courte\nCadence de tir: Elevée\nEnveloppe: Tout en métal\nUne arme simple pour les premiers vaisseaux.", // 2
        "Dommage: Faible\nPortée: Courte\nCadence de tir: Elevée\nEnveloppe: Tout en métal\nGénial pour descendre les chasseurs.", // 3
        "Dommage: Moyen\nPortée: Courte\nCadence de tir: Très élevée\nTubes: 6\nDéchire facilement les petits vaisseaux.", // 4
        "Dommage: Faible\nPortée: Extrême\nTirs: 1\nNuisance: Forte\nNe peut être stoppé que par une tourelle Flak.", // 5
        "Dommage: Faible\nPortée: Extrême\nTirs: 4\nNuisance: Extrême\nInstallez-les sur vos corvettes.", // 6
        "Dommage: Moyen\nPortée: Extrême\nTirs: 10\nTue: Bombardiers\nTransforme les croiseurs en plateformes de missiles.",  // 7
        "Dommage: Moyen\nPortée:Moyenne\nCadence de tir: Faible\nTubes: 1, très gros\nDétruit les petits vaisseaux en un seul tir.", // 8
        "", // 9
        "", // 10
        "Dommage: Moyen\nPortée: Moyenne\nCadence de tir: Moyenne\nChamp magnétique: Violet\nAméliorations avancées au dessus de notre vieille tech.", // 11
        "", // 12
        "Dommage: Moyen\nPortée: Longue\nCadence de tir: Faible\nPlus grande crainte: Boucliers\nDescend les cibles de loin.",  // 13
        "Dommage: Elevé\nPortée: Bout portant\nTirs: 1\nFournit: Remboursement\nDonne aux chasseurs une puissance supplémentaire.", // 14
        "Dommage: Elevé\nPortée: Extrême\nTirs: 10\nDonne un soutien à longue portée supplémentaire contre les nuées de chasseurs.", // 15
        "Dommage: Moyen\nPortée: Extrême\nTirs 4\nPrincipal utilisateur: Griefer\nMaintenant plus robuste et agaçant.", // 16
        "", // 17
        "Dommage: Elevé\nPortée: Longue\nCadence de tir: Constante\nPénétration: Forte\nUse les boucliers ennemis.", // 18
        "Dommage: Elevé\nPortée: Longue\nCadence de tir: Constante\nTire sur: Tout\nPas de rotation requise.", // 19
        "Dommage: Elevée\nPortée: Longue\nCadence de tir: Constante\nGénial: Oui\nMaintenant nous pouvons abattre les vaisseaux lourds de loin.", // 20
        "Dommage: Extrême\nPortée: Elevée\nTirs: 1\nGénial: Oui\nElimine facilement les destroyers.", // 21
        "Dommage: Extrême\nPortée: Elevée\nTirs: 2\nPour quand vous aurez vraiment besoin de descendre ce vaisseau mère.", // 22
        "Dommage: Elevé\nPortée: Courte\nCadence de tir: Faible\nTraînée: Hélice\nFait que les detroyers sont dangereux à nouveau.", // 23
        "Dommage: Elevé\nPortée: Courte\nCadence de tir: Faible\nTraînée: Hélice\nAvec un arc de tir de 180??.", // 24
        "Dommage: Elevé\nPortée: Moyenne\nCadence de tir: Bonne\nCible: Lente et grande\nCanon anti vaisseau mère puissant.", // 25
        "", // 26
        "Dommage: Elevé\nPortée: Courte\nCadence de tir: Moyenne\nMiniaturisé pour s'adapter sur les chasseurs!", // 27
        "Dommage: Extrême\nPortée: Moyenne\nCadence de tir: Faible\nEnergie: Vert pure\nPeut-être plus puissant qu'une torpille.", // 28
        "Dommage: Extrême\nPortée: Moyenne\nCadence de tir: Faible\nTout vaisseau lourd à proximité mourra promptement. A moins que les boucliers entrent en jeu.", // 29
        "Dommage: Lourd\nPortée: Longue\nExplosion: Large\nBoucliers: Tomberont\nLa mort sur un bâton.",  // 30
        "", // 31
        "Dommage: Elevé\nPortée: Moyenne\nEtincelle: Beaucoup\nLa tourelle ultime pour éliminer les petits vaisseaux.", // 32
        "", // 33
        "Dommage: Dément\nPortée: Longue\nTirs: 4\nMaintenant au moins 4 choses mourront d'une mort atomique.", // 34
        "Dommage: Dément\nPortée: Longue\nTirs: 1\nQuelqu'un veut une mort par explosion à domicile?", // 35
        "Donne un énorme boost au bouclier de votre vaisseau. Fournit une défense très utile contre les lasers.", // 36
        "Laissez vos vaisseaux poursuivre leurs cibles avec des moteurs supplémentaires.", // 37
        "Augmente la portée de toutes vos armes.", // 38
        "Fait que les missiles et torpilles en approche ratent leur cible la plupart du temps.", // 39
        "Augmente le blindage brute d'un vaisseau.", // 40
        "Boost considérablement les boucliers contre les armes énergétiques.", // 41
        "Les chasseurs ne perdront pas de santé après une bataille en incluant ce vaisseau.", // 42
        "Fait que tous les vaisseaux supplémentaires coutent moins cher quand ce vaisseau est en jeu.", // 43
        "Répare les dommages après chaque combat.", // 44
        "Augmente la puissance de frappe de tous les vaisseaux dans la bataille.", // 45
    };
    
    /// <summary>
    /// Sixteen entries, indices 0 to 15, with trailing comments equal to the index. Each entry is
    /// newline-separated "Label: value" lines followed by a closing sentence; entries 5, 6 and 10
    /// onward start with other labels than "Blindage".
    /// </summary>
    public static string[] chaDescriptions = {
        "Blindage: Faible\nArmes: Canons simples\nMobilité: Bonne\nSimplicité: Totale\nLa bête de somme basique de votre flotte.",  // 0
        "Blindage: Moyen\nArmes: Canons simples\nMobilité: Bonne\nPlan: Attaque\nSuffisamment robuste pour résister aux canons .", // 1   
        "Blindage: Faible\nArmes: Tourelles\nMobilité: Bonne\nRégime: Chasseur\nUn vaisseau de défense efficace contre les chasseurs.", // 2         
        "Blindage: Moyen\nArmes: Tourelles\nMobilité: Bonne\nUtilisations: Customisable\nUn très bon petit vaisseau polyvalent.", // 3         
        "Blindage: Aucun\nArmes: A peine\nMobilité: Incroyable\nVitesse: Incomparable\nEssaimer de grandes cibles avec ceux-ci.", // 4
        "Evasion: Bonne\nMobilité: Bonne\nGénial: Très\nSuffisamment habile pour esquiver les tirs en approche.", // 5
        "Evasion: Démente\nMobilité: Excellente\nAussi évasif qu'un chasseur mais équipé d'armes.", // 6
        "Blindage: Moyen\nArmes: Canons lourds\nMobilité: Moyenne\nDesign: Brique\nVulnérable aux chasseurs.", // 7
        "Blindage: Moyen\nArmes: Tourelles\nMobilité: Moyenne\nCraint: Rien\nUn très bon vaisseau polyvalent.", // 8
        "Blindage: Elevé\nArmes: Canons lourds\nMobilité: Faible\nVaisseaux lourd et robuste, parfait pour attaquer des plus gros vaisseaux.", // 9
        "Armes: Grosse bombe\nMobilité: Ok\nVision: En tunnel\nL'ultime arme anti croiseur.", // 10                
        "Armes: Bombes\nMobilité: OK\nDéfenses: Tourelles\nAvec une charge utile plus grande, ce vaisseau est craint.", // 11
        "Blindage: Elevé\nArmes: Tourelles lourdes\nMobilité: Faible\nTaille: Massive\nConnu pour défaire une grande flotte.", // 12
        "Blindage: Dément\nArmes: Toutes\nConnu pour défaire toute une flotte de croiseurs!", // 13
        "Blindage: Moyen\nArmes: Chasseurs\nRole: Soutien\nGardez ces vaisseaux en arrière-garde.", // 14
        "Blindage: Elevé\nArmes: Intercepteurs\nLe vaisseau le plus dangereux qui soit.", // 15
    };
    
    /// <summary>
    /// Twelve entries, indices 0 to 11. The sign is part of the text: 0 to 10 start with "+ ", and
    /// index 11 starts with "- " because it describes a drawback rather than a gain.
    /// </summary>
    public static string[] boosts = {
        "+ Descend les missiles", // 0
        "+ Défense contre les armes énergétiques", // 1
        "+ Vitesse et manoeuvrabilité", // 2
        "+ Portée d'arme", // 3
        "+ Esquive de missiles", // 4
        "+ Niveau de blindage", // 5
        "+ Défense contre les armes à plasma", // 6
        "+ Remplacement de chasseurs post-combat", // 7
        "+ Déploiement de flotte moins chère", // 8
        "+ Réduction des dommages", // 9
        "+ Boost de flotte de combat", // 10 
        "- Subira des dommages en étant à cours de munitions", // 11
    };
    
    /// <summary>
    /// Eleven entries. Index 2 ends in a space so the account name can be appended. Indices 6 to 8
    /// describe three states of what is stored for the account: nothing stored, the username only,
    /// and both username and password.
    /// </summary>
    public static string[] options = {
        "Options de jeu",
        "Son de l'application",
        "Connecté en tant que ",
        "DECONNEXION",
        "Stockage de compte",
        "Authentifié Facebook.",
        "Nom d'utilisateur non enregistré.",
        "Nom d'utilisateur enregistré.\nMot de passe non enregistré.",
        "Nom d'utilisateur enregistré.\nMot de passe enregistré.",
		"Vous pouvez le statut des informations du compte sur l'écran de connexion.",
		"Quitter"
    };

    /// <summary>
    /// Fifteen entries. Index 1 and index 2 hold the same text. Several entries begin or end with a
    /// space so they can be joined to a name or amount without adding spacing.
    /// </summary>
    public static string[] shopWords = {
        "Choisissez ce que vous désirez",
        " a besoin ",
        " a besoin ",
        " de plus de crédits.",
        " de plus de Matière Sombre.",
        "Chargement des produits disponible.",
        "Echange",
        "Taux d'échange",
        "Quitter",
        "MATIERE NOIRE GRATUITE",
        "Boosts",
        "Echanger maintenant",
        "Magasin",
        "Retour",
        "Acheté",
    };
    
    //Planet resources
    public static string[] resourceNames = {
        "Pilotes",
        "Glocus",
        "Duranite",
        "Madioactus",
        "Superlite",
        "Purite",
    };
    
	public static bool isEnglish = true;
	public static string getStarterPack = "Obtenez votre pack de départ!";
	public static string offerExpires = "L'offre expire au niveau 10!";	
    
	/// <summary>
	/// Thirteen entries. Index 7 ends in "Niveau " and index 8 starts with a newline and ends in a
	/// space, so a number placed after each of them shows a level and then a war rating on separate
	/// lines.
	/// </summary>
	public static string[] gameProgress = {
		"Pourcentage de déverrouillage",
		"Armes",
		"Vaisseaux", 
		"Améliorations", 
		"Pourcentage de Banque de Données",
		"Cartes de vaisseaux",
		"Banques de Données",
		"Ma progression:\n\nNiveau ",
		"\nTaux de guerre ",
		"Offre limitée ??? Gagnez le double de Matière Sombre pour tout achat!",
		"Obtenez des crédits et de l'xp supplémentaires chaque jour!",
		"Obtenez des crédits supplémentaires chaque jour!",
		"Obtenez de l'xp gratuite chaque jour!"
	};
	
    //Welcome text
    public static string[] welcomeText = {
        "Bon retour!",
        "Je suis parvenu à collecter",
        " crédits", 
        "pendant votre pause durant la guerre. Revenez chaque jour pour plus de crédits!",
        " des crédits sont dus à votre excellente performance dans la guerre!",
        "Merci!"
    };
    
    //Battle outcome
    public static string[] battleOutcomes = {
        "VOUS AVEZ VAINCU",
        "VOUS AVEZ PERDU CONTRE",
        "VOTRE FLOTTE A ETE VICTORIEUSE",
        "MISSION ECHOUEE",
        "Essayez une autre configuration de flotte pour réussir la mission.",
        "VOTRE FLOTTE A ETE ANEANTIE",
        "PAIEMENT DE LA MISSION: ",
        "ARGENT VOLE: ",
        "XP GAGNEE: ",
        "Meilleure arme: ",
        "Meilleur chassis: ",
        "Dommage: ",
        "D'autres missions sont disponibles!",
    };

    //Connection errors
    public static string[] connectIssues = { 
        "Ne peut communiquer avec les serveur!",
        "Connexion au serveur perdue!",
        "La version n'est plus à jour, veuillez la mettre à jour dans l'app store!",
        "La version n'est plus à jour, veuillez rafraîchir le cache de votre navigateur.",
    };
    
    //Player notification
    public static string doubleDarkMatter = "Matière Sombre doublée pour tout achat avant le niveau 10!";
    
    /// <summary>
    /// Two entries: the label for a partial restock at index 0 and for a full restock at index 1.
    /// </summary>
    public static string[] restock = {
        "Réapprovisionnement",
        "Réapprovisionnement complet"
    };
    
    //Time until
    public static string[] timeStrings = {
        " dès que prêt",
        " au maximum",
        "Besoin de plus de ressources",
        "~8 heures",
        "moins de 5 mins",
        "10 minutes",
        "30 minutes",
        "1 heure",
        "2 heures",
        "3 heures",
        "4 heures",
        "5 heures",
        "6 heures",
        "7 heures",
        "il y a XXX jours.",
        "hier.",
        "il y a XXXX heures.",
        "il y a 1 heure.",
        "il y a XXX minutes.",
		"A l'instant"
    };
    
    //Global news
    public static string[] newsText = {
        " a fait un raid sur votre système et a volé ",
        "Vous avez subi un siège et avez perdu ",
        " vous a défait en duel et a gagné ",
        "Vous avez été défié et avez perdu ",
        " s'est lâchement enfui en faisant un raid sur votre système.",
        "Vous vous êtes défendu contre un raid.",
        "Vous avez fait un raid sur ",
        " et avez volé ",
        "Vous avez fait un raid sur un autre joueur et volé ",
        "Vous avez défié ",
        " et avez gagné ",
        "Vous avez remporté un duel et gagné ",
        "Vous avez échoué votre attaque sur ",
        "Vous avez échoué votre attaque.",
        "Vous avez abandonné votre ataque sur ",
        "Vous avez fait retraite lors d'un raid.",
        "Vous avez été engagé par ",
        " et avez gagné ",
        "Vous avez été engagé et avez gagné ",
        "Vous avez été mis en déroute par ",
        "Vous avez été mis en déroute.",
        "Vous avez engagé ",
        " pour ",
        " Vous avez été engagé et avez gagné ",
        "Vous avez mis en déroute ",
        " récupérant ",
        "Vous avez renvoyé un mercenaire et avez gagné ",
        "Votre mercenaire ",
        " a été débauché vous faisant gagner ",
        "Votre mercenaire a été débauché vous fournissant ",
    };
    
    /// <summary>
    /// Ten entries in two halves: indices 0 to 4 are item names and indices 5 to 9 are descriptions
    /// in the same order. The text at i+5 describes the item named at i; for example, index 1 pairs
    /// with index 6.
    /// </summary>
    public static string[] purchaseNames = {
        "Boost de crédits journalier",
        "Gain d'xp journalier",
        "Boost d'amélioration d'équipement",
        "Pas de pubs",
        "VIP",
        "Double les crédits reçus chaque jour.",
        "Donne un bonus d'xp tous les jours.",
        "Diminue de moitié le temps d'attente des améliorations.",
        "Retire toutes les pubs de l'app.",
        "Les ressources ne sont plus utilisées et tous les autres ci-dessus!"
    };

    /// <summary>
    /// Eighteen entries, matching the closing //18. Even indices hold the longer spoken lines and
    /// odd indices the short replies that follow them, such as index 4 followed by index 5. Index 0
    /// contains a newline that splits it into two lines.
    /// </summary>
    public static string[] introText = {           
        "LE VAISSEAU STAR: Côté ensoleillé au dessus \nCROISEUR DE CLASS ALBATROSS", 
        "Continuer",
        "Bienvenue à votre première affectation, Commandant!",
        "Bienvenue",
        "Nous avons une petite infestation de Snail autour de Porkulon 2B.",
        "Pas Porkulon 2B!",
        "Si, Porkulon 2B.\nNous ne pouvons pas continuer la glorieuse guerre galactique avec ces Snail dehors.",
        "C'est terrible",
        "Cet éclaireur Snail a été repéré récemment près de Porkulon 2B.\nMais les Snail ne voyagent jamais seuls.",
        "En effet monsieur",
        "Les projections de nos informaticiens estime que 71 vaisseaux Snail exactement seron là.",
        "Ca parait correct",
        "Prenez un destroyer et rejoignez le Capitaine Twilly dans l'Espace-H.",
        "Ils ont l'air puissants",
        "Vous devez nettoyer la zone des Snail et réouvrir notre route pour la zone de guerre.",
        "Bien sûr, monsieur",
        "Réussissez cette affectation et je verrai pour vous obtenir votre propre flotte pour la guerre!",
        "A la bataille!",
    }; //18

    /// <summary>
    /// Five entries, matching the closing //5, each a full sentence with no markers.
    /// </summary>
    public static string[] resourceTutorial = { 
        "Ici, vous verrez les descriptions de toutes les ressources que vous avez de disponible.",
        "Les ressources peuvent être améliorées et augmentées en quantité en appuyant calmement sur le bouton Améliorer!",
        "Pourquoi ne pas essayer maintenant?", 
        "D'autres améliorations requierront plus de crédits.", 
        "Les ressources se rechargeront avec le temps mais vous pouvez toujours accélérer cela en utilisant de la Matière Sombre.", 
    }; //5	
    
    /// <summary>
    /// Index 0 begins and ends with a space so it can sit between a name before it and an amount
    /// after it. Index 1 ends with a newline so the following text starts on a new line.
    /// </summary>
    public static string[] retaliateString = {    	
        " vous ont attaqué. Faites un raid sur eux en retour pour les piller ",
    	"Ripostez!\n",
    };
        
    /// <summary>
    /// Six labels. Index 1 begins with a space, unlike the others, so it can follow a value
    /// directly.
    /// </summary>
    public static string[] playerStats = {    	
        "Nom", 
        " Argent par jour", 
    	"Niveau", 
        "Honneur de bataille", 
        "Points de guerre", 
        "Valeur d'embauche", 
    };
    
    /// <summary>
    /// Six entries, the same count as resDescriptions. Here index 0 holds text, whereas index 0 in
    /// resDescriptions is empty, so the two arrays do not give the same result for index 0.
    /// </summary>
    public static string[] resourceDescriptions = {
        "L'espérance de vie moyenne d'un pilote est courte. Très courte. Heureusement nous avons d'innombrables nouvelles recrues qui arrivent à tout moment de notre monde.",
        "Ces cristaux incandescents sont magnétiques, conducteurs, jaunes et brillants. Tous les facteurs nécessaires à la construction d'armes qui ont l'air cool à installer sur nos vaisseaux.",
        "Normalement une pierre rouge friable, ajoutez-y simplement un peu d'acier de fibres de carbon et d'amour pour en faire un matériau très résistant pour des vaisseaux et des canons plus gros.",
        "Lorsque les scientifiques ont trouvé la première fois ce minéral vert incandescent, ils savaient qu'il aurait l'air cool en boite de nuit. Il fonctionne aussi dans les bombes nucléaires.",
        "Le nom dit tout, ce matériau fonctionne à la perfection pour la construction de vaisseaux compacts qui voleront rapidement au travers des combats et des astéroïdes avec seulement des fissures mineures.",
        "Si le Glocus et le Madioactus avait un enfant et l'avait peint en bleu scintillant, alors ça serait ça. Utile en toute occasion, juste un peu difficile à trouver.",
    };
    
    /// <summary>
    /// Twelve entries. Indices 3 to 6 end in "dans " so a time can be appended, and indices 3 to 5
    /// contain a newline that places that time on a second line. Index 11 ends in a space for an
    /// appended amount.
    /// </summary>
    public static string[] fleetResources = {    	
        "Ressources requises pour ravitailler la flotte!", 
        "Amélioration requise pour ravitailler la flotte!", 
        "La flotte utilise trop de ressources pour qu'on puisse la ravitailler!", 
        "Améliorez ou réapprovisionnez pour ravitailler la flotte!\nRessources prêtes dans ", 
        "Réapprovisionnez pour ravitailler la flotte!\nRessources prêtes dans ", 
        "Améliorez la capacité de stockage de vos provisions!\nRessources pleines dans ", 
        "Ressources pleines dans ", 
        "Améliorez la capacité de stockage de vos provisions!",
        "Améliorer",
        "AMELIORER",
        "Remplir",
        "Réapprovisionner ",
    };
	
    public static string yourWarFleet = "VOTRE FLOTTE DE GUERRE";    
    /// <summary>
    /// The three pieces read correctly when joined in order around a level number. With 12 they
    /// give "Taille de la flotte", a line break, and "Niveau 12 requis"; the closing //3 gives the
    /// count.
    /// </summary>
    public static string[] fleetSize = {
		"Taille de la flotte",
		"\nNiveau ",
		" requis"
	}; //3
    
    /// <summary>
    /// Four titles. Index 3 begins with a space while the other three do not.
    /// </summary>
    public static string[] homeTitles = {
        "RESSOURCES",
        "MERCOS",
        "CLASSEMENT",
        " SOCIAL"
    };
        
    /// <summary>
    /// Fifteen entries. Indices 4 to 6 are unit suffixes: 4 and 5 start with a space for appending
    /// after a number, and 6 is a bare "s". Indices 10 and 14 are long help texts divided into
    /// paragraphs by blank lines.
    /// </summary>
    public static string[] mercText = { 
        "Engagé pour",
        "Coût de prép",
        "En préparation: ",
        "Prêt!",
        " heures",
        " minutes",
        "s", 
        "FEU",
        "PREP MAINTENANT",
        "Préparation",
        "Déverrouillez les mercenaires au niveau 8!\n\nLes mercenaires sont des vaisseaux engagés parmi les autres joueurs qui peuvent participer à vos batailles pour augmenter plus encore la puissance de votre flotte de guerre.",  
        "Trouver de nouveaux mercenaires", 
        "Engager", 
        "Coût d'engagement",  
        "-Vous pouvez engager des mercenaires pour vous aider dans les défis sans utiliser de ressources supplémentaires.\n\n-Vos mercenaires ne peuvent pas vous attaquer.\n\n-Si un autre joueur ré-engage votre mercenaire, vous vous ferez un petit profit.\n\n-Les mercenaires ne peuvent être utilisés qu'une fois toutes les 24 heures à moins que vous ne payez un bonus.",             
    };
    
    //Data Banks Menu
    public static string[] dataBanksText = {
        "BANQUES DE DONNEES",  
        "Merci de jouer à Star Pigs.\nVoudriez-vous nous aider en faisant la critique de cette app'? Ceci nous aidera à fournir de nouvelles mises à jour à l'avenir.", 
        "Evaluer maintenant!", 
        "Une autre fois", 
        "Ne pas me le demander", 
        "Sélectionner une carte à améliorer!", 
        "Améliorer votre ", 
        " carte maintenant!", 
        "Etendre la Banque de données",  
        "Espace de la banque de donnée",  
        "Supprimer des cartes",  
        "Améliorer la carte!", 
        "Obtenir d'autres cartes\n", 
        "Pack débutant exclusif", 
        "Obtenir d'autres cartes\n", 
        "Cinq autres cartes",  
        "Obtenir des cartes de niveau 20+\n", 
        "Cinq cartes de niveau 20+",  
        "Obtenir des cartes de niveau 30+\n", 
        "Cinq cartes de niveau 30+", 
        "Obtenir des cartes de niveau 40+\n", 
        "Cinq cartes de niveau 40+", 
        "Vous avez reçu de nouvelles cartes!", 
        "Carte bonus rare disponible également!", 
        "Obtenir le bonus\n1",  
        "Carte bonus", 
        "Ignorer le Bonus", 
        "Continuer", 
        "Espace utilisé: "
    };
    
    //Battle Menu Words
    public static string[] battleCore = {
        "Cibles de guerre", 
        "Mon classement: ", 
        "Niveau ", 
        "Points ", 
        "XP: ", 
        "Pas d'argent!", 
        "En combat!", 
        "Voler: ", 
        "Batailles actives", 
        "Ressources requises pour la bataille!", 
        "Nombre du tour ", 
        "Activité:", 
        "BATAILLE!", 
        "EFFACER", 
        "VUE", 
        "Victorieux", 
        "Vaincu", 
        "Choisir un adversaire",
        "Désolée ", 
        " n'est pas disponible pour combattre pour le moment.", 
        "Entrer un nom ici", 
        "Chargement des données...", 
        "Obtenir des emplacements de bataille!", 
        "Obtenir maintenant!", 
        "Emplacement de bataille", 
        "Peut gagner: ", 
        "XP: ", 
        "Carte unique: Légendaire ", 
        "Entrer dans la mission", 
        "Revoir la mission",
        "Gagné: ",
        "Perdu: "
    };
    
    /// <summary>
    /// Twenty-eight entries, indices 0 to 27. Indices 20 and 22 hold the same text. Indices 4 to 8
    /// are state words ending in a space so they can go directly before a name, and indices 14 and
    /// 15 end in ": " for a value to follow.
    /// </summary>
    public static string[] arenaText = {    	
        "Après avoir fait votre mouvement, la flotte ennemi sera en mesure de contre-attaquer.", 
        "Maintenant l'ennemi peut placer ses propres cartes durant son tour.", 
        "Votre tour finira lorsque vous tomberez à court d'énergie pour placer des cartes ou attaquer.", 
        "Annuler l'attaque",
        "Blindé ", 
        "Utilisé ", 
        "Endommagé ", 
        "Ebréché ", 
        "Critique ", 
        "ENTRANT DANS L'ESPACE-HEX", 
        "En attente de l'adversaire", 
        "Abandonner la bataille", 
        "Commande de la flotte", 
        "Préc.", 
        "Portée de tir: ", 
        "Portée: ", 
        "Suiv.", 
        "Mercenaires", 
        "Retour au Quai", 
        "En attente de la confirmation", 
        "Fin de tour",
        "Retraite tactique",
        "Fin de tour", 
        "Sélectionner une carte ou un hex", 
        "Sélectionner un hex",
        "Sélectionner une destination", 
        "Sélectionner des vaisseaux supplémentaires", 
        "Commencer le combat!"
    };	

	/// <summary>
	/// Sixteen names, indices 0 to 15, with no index markers; the text at index 1 appears again at
	/// index 14.
	/// </summary>
	public static string[] eNames = {
		"Gardiens Immortels",
		"Alliance Savane",
		"Les Larbins Canins du Suzerain",
		"Les Pirates Bunny", 
		"La Bordure Est",
		"Servants de Thoth",
		"Menace Triassique",
		"La Singularité d'Aldebaran",
		"La Fédération Porque",
		"La République Sapienne Kleptocratique de la Vérité et de l'Ordre pour tous",
		"Anarchie Indivisible",
		"Les Chats Suzerains", 
		"Les Seigneurs de Guerre du Nord",
		"Longue portée",
		"Alliance Savane",
		"Les Maîtres Accipiter",		
	};

	/// <summary>
	/// The two account-form messages are whole sentences with no markers.
	/// </summary>
	public static string chooseName = "Veuillez choisir un nom pour votre compte.";
	public static string passDontMatch = "Les mots de passe ne correspondent pas!";
	/// <summary>
	/// Lowercase counterpart of OF_THE. Both end in a space so a name can follow.
	/// </summary>
	public static string ofThe = "du ";
	
    /// <summary>
    /// Nine tips. The first three closely match the opening lines of arenaBeforeArena and
    /// arenaBeforeChallenge, but each array holds its own copy, so a wording change must be made in
    /// each one.
    /// </summary>
    public static string[] arenaInArena = {    	
		"Chaque participant peut obtenir une grande récompense en crédit à la fin du défi.", 
		"Participer vous donnera une grande récompense en XP lorsque le défi se terminera.", 
		"L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte!", 
		"Si votre flotte est lourdement endommagée, envisagez de le replacer par un neuf.", 
		"Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de continuer de réparer votre flotte.", 
		"Vous pouvez toujorus vous enfuir de la bataille si les choses tournent vraiment mal.", 
		"Même perdre une bataille nous aidera dans l'effort de guerre.",
		"Faites que vos amis vous aident à réparer votre flotte lorsqu'elle est endommagée.",
		"Continez de combattre pour votre alliance pour vous assurer la victoire."  
	};
	
    /// <summary>
    /// Seven tips. Index 0 says every participant "recevra" the reward, whereas index 0 of
    /// arenaInArena says "peut obtenir". Keep that difference in mind when aligning the arrays.
    /// </summary>
    public static string[] arenaBeforeArena = {    	
		"Chaque participant recevra une grande récompense en crédit à la fin du défi.",
        "Participer vous donnera une grande récompense en XP lorsque le défi se terminera.",
        "L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte!",
        "Ne déployez pas de cartes en défi que vous souhaitez garder pour votre flotte de guerre!",
        "Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de continuer de réparer votre flotte.",
        "Dites à vos amis de rejoindre votre alliance pour avoir plus de chances de gagner!",
        "Vos cartes décidents de votre flotte. Votre allaince sélectionnera le vaisseau conçu pour vous."  
	};
	
    /// <summary>
    /// Nine tips. Index 0 is a lead line about choosing an alliance, which pushes the shared reward
    /// lines one place later than in the other two tip arrays.
    /// </summary>
    public static string[] arenaBeforeChallenge = {    	
		"Lorsque le défi commence, sélectionnez l'alliance choisie et préparez-vosu à la gloire!",
        "Chaque participant recevra une grande récompense en crédit à la fin du défi.",
        "Participer vous donnera une grande récompense en XP lorsque le défi se terminera.",
        "L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte!",
        "Combattez en défi en envoyant vos cartes à l'effort de guerre.",
        "La flotte sélectionnée combattra les autres participants qui ont rejoint la bataille.",
        "Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de continuer de réparer votre flotte.",
        "Revenez une fois que le défi commence!",
        "Seules vos cartes comptent dans le défi, tout le monde utilise les mêmes modèles.",
	};
	
	/// <summary>
	/// Three names on one line, indices 0 to 2.
	/// </summary>
	public static string[] allianceNames = {
		"Les Charognards de la Savane", "L'Empire de la Brume du Milieu", "Les Maîtres Crottés",
	};
	
    /// <summary>
    /// Thirty-eight entries, indices 0 to 37, several built as fragments. Index 33, a number, and
    /// index 34 read "Flotte à 75% de puissance" for 75. Index 19, a number, and index 20 read "Le
    /// défi finit dans 5 heures!" for 5. Indices 9, 12 and 28 end with a newline and "1", and index
    /// 15 with a newline and "2".
    /// </summary>
    public static string[] allianceText = {
    	"Bienvenue à la guerre ",
        "Bienvenue au défi d'alliance!",     
        "\nNous sommes actuellement en train de gagner le combat!",
        "\nNous devons combattre plus férocement pour gagner le contrôle!",
        "Vous avez gagné une récompense pour vos efforts dans le dernier défi!",
        "Vous avez gagné une super récompense vu que votre alliance a été victorieuse lors du dernier défi!",
        " Crédits",
        " XP",
        "Uniquement disponible pour les vainqueurs.",
        "Obtenez des crédits et de l'XP\n1",          
        "toutes les récompenses",
        "Obtenez un jeton d'amélioration",
        "Obtenez des Crédits, de l'XP et un jeton d'amélioration\n1",    
        "Chargement des données...",  
        "Entrez dans la prochaine bataille d'alliance!",
        "Rejoindre cette alliance!\n2", 
        "En train de rejoindre l'alliance",
        "Aucun alliance n'a encore l'avantage.", 
        " est actuellement à la première place!", 
        "Le défi finit dans ", 
        " heures!", 
        "Le défi finit dans moins de deux heures!", 
		"Un nouveau défi va ouvrir ses inscriptions dans ",
        "Le prochain événement de défi d'alliance commence dans ",
        "Le prochain événement de défi d'alliance commence dans moins de deux heures!", 
        "Le prochain événement de défi d'alliance ouvre dans ",
        "Le prochain événement de défi d'alliance ouvre dans moins de deux heures!", 
        "Ajouter une carte", 
        "Réparer la flotte\n1",
        "Demander de l'aide.", 
        "Se connecter pour demander de l'aide.",
        "Dépêcher une nouvelle flotte", 
        "Confirmer cette flotte!", 
        "Flotte à ", 
        "% de puissance", 
        "Flotte à pleine puissance", 
        "Sélectionner",    
        "Réparation de la flotte"
    };
}
