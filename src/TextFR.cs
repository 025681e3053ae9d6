/*
 * Holds the game's French interface text as public static strings and string arrays, all set by
 * field initializers and read straight from the type by other code. Nothing here computes a value.
 * Single strings may carry a literal %1 token or meaningful leading and trailing spaces and
 * newlines. Arrays are looked up by position, so a text is identified by its field name plus its
 * index. Many arrays hold sentence fragments that only read correctly once joined with numbers or
 * names placed between them.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so all text is reached through the type name, as in TextFR.BACK. Because
/// no field is const or readonly, any code can reassign a string or an array element at run time,
/// and the new value is then seen by every later reader in the process.
/// </summary>
public class TextFR {
	/// <summary>
	/// From here down to RESOURCES_REFRESHED the rank and resource messages are whole sentences
	/// with no %1 token and no surrounding space or newline, so they can be displayed without any
	/// joining or substitution.
	/// </summary>
	public static string RANKED_PLAY_IS_UNAVAILIABLE = "Class?? jeu n'est pas disponible en ce moment.";
	public static string PLAY_RANKED_GAME_NOW = "Jouer ?? un jeu avec classement maintenant.";
	public static string MY_RANK = "Mon classement";
	public static string RANK_UP = "Votre classement s'est am??lior??!";
	public static string WINS_NEEDED = "Je veux plus de combats pour augmenter votre classement.";
	public static string RANK_DOWN = "Vous avez ??t?? r??trograd?? en bas un rang!";
	public static string RESOURCES_REFRESHED = "Les ressources ont ??t?? rafra??chi en raison de votre victoire.";
	/// <summary>
	/// The literal token %1 marks where the card count goes, and nothing in this class replaces it,
	/// so the caller must substitute it: replacing %1 with 10 gives "Vous devez avoir au moins 10
	/// de cartes dans votre deck à battre.".
	/// </summary>
	public static string minimumCards  = "Vous devez avoir au moins %1 de cartes dans votre deck à battre.";
	/// <summary>
	/// The number of raids a boost lasts, 5, is written into the sentence itself, so if that count
	/// changes elsewhere this text keeps saying 5 until it is edited here.
	/// </summary>
	public static string battleBoosts = "Sélection d'un coup de pouce fournira ses effets pour vos 5 prochains raids.";
	public static string boostsDarkMatter = "Assurez-vous que vous entrez dans un combat avec la matière noire assez pour ne pas passer à côté de boosts.";
	public static string activeBoost = "Boostez active";
	/// <summary>
	/// The \n splits this one string into two displayed lines, with the trailing "5" alone on the
	/// second line. Because both parts share one field, they cannot be styled or replaced
	/// separately.
	/// </summary>
	public static string getBoost = "Déverrouiller pour 5 Battles \n5";
	/// <summary>
	/// The minus sign is part of the literal, so only a magnitude should be put in place of %1:
	/// substituting 3 gives "-3 d'énergie", but substituting -3 would give "--3 d'énergie".
	/// energyGain below works the same way with its plus sign.
	/// </summary>
	public static string energyUse = "-%1 d'énergie";
	public static string energyGain = "+%1 l'énergie";
	/// <summary>
	/// Holds 13 entries, indices 0 to 12, each describing one boost effect; for example, index 4 is
	/// the torpedo area-damage text. Since lookups go by position, inserting or removing a line
	/// shifts the meaning of every index after it.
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
		"Doubles lancer taux d'avions de chasse."};
	public static string startBattle = "Commencez bataille";
	public static string WEBSITE_AND_FEEDBACK = "Site Web et commentaires";
	/// <summary>
	/// The trailing space keeps appended text separate, so OF_THE + "X" renders as "Du X". It
	/// differs from ofThe further down only by its capital letter, and the two are separate fields,
	/// so editing one leaves the other unchanged.
	/// </summary>
	public static string OF_THE = "Du ";
	/// <summary>
	/// %1 sits on the first line and the \n moves "Connexion" onto a second line, so substituting
	/// an account name gives two lines of text.
	/// </summary>
	public static string LOGGING_INTO_ACCOUNT = "Connexion au compte %1\nConnexion";

	/// <summary>
	/// From BACK to RANDOM_ALLIANCE the entries are standalone labels and messages; only those with
	/// leading or trailing whitespace are meant to be joined to other text.
	/// </summary>
	public static string BACK = "Retour";
	public static string CONNECTION_LOST = "Désolée, la connexion au serveur a été interrompue.";
	public static string CLICK_TO_CONTINUE = "Appuyez pour continuer";
	public static string FINDING_SERVER = "Identification du serveur";
	public static string SAVE_PASSWORD = "Enregistrer le mot de passe?";
	public static string SAVE_USERNAME = "Enregistrer le nom d'utilisateur?";
	/// <summary>
	/// Ends with "!" and no newline. The following messages each begin with \n, so FAILED_TO_LOGIN
	/// (with %1 replaced) + USER_OR_PASS_WRONG produces the failure line followed by the reason on
	/// its own line.
	/// </summary>
	public static string FAILED_TO_LOGIN = "Echec de la connexion au compte %1!";
	/// <summary>
	/// The leading \n on this and the next three messages lets each one be appended directly to
	/// another line of text without adding a separator.
	/// </summary>
	public static string COULDNT_CONNECT = "\nImpossible de se connecter au serveur.";
	public static string TRY_CONNECT_AGAIN = "\nImpossible de finaliser la connexion, veuillez réessayer.";
	public static string USER_OR_PASS_WRONG = "\nNom d'utilisateur ou mot de passe incorrect.";
	public static string USERNAME_EXISTS = "\nLe nom d'utilisateur existe déjà.";
	/// <summary>
	/// Begins with two newlines, so when it is appended to another message a blank line appears
	/// between them.
	/// </summary>
	public static string ISSUE_CONNECTING = "\n\nIl semble y avoir un problème de connexion  à internet, StarPigs requière une connexion à Internet pour le contenu multijoueur.";
	public static string RETRY = "Réessayer";
	public static string SELECT_A_TARGET = "Sélectionner une cible";
	public static string COMM_WITH_STOREKIT = "En communication avec le StoreKit";
	public static string PURCHASE_CANCELLED = "Votre achat a été annulé.";
	/// <summary>
	/// ARMOURED, ELITE, LEGENDARY, ENHANCED and RARE each end with a space so a following word
	/// stays separate: ELITE + "X" gives "Elite X", and stacking prefixes, as in ELITE + RARE +
	/// "X", gives "Elite Rare X".
	/// </summary>
	public static string ARMOURED = "Blindé ";
	public static string ELITE = "Elite ";
	public static string LEGENDARY = "Légendaire ";
	public static string ENHANCED = "Amélioré ";
	public static string RARE = "Rare ";
	/// <summary>
	/// Ends with a colon and no space, so REACHED_LEVEL + 5 produces "Niveau atteint:5". A space
	/// would have to be inserted between them to separate the number.
	/// </summary>
	public static string REACHED_LEVEL = "Niveau atteint:";
	public static string NEW_UNLOCKS = "Nouveaux objets débloqués";
	public static string CONTINUE = "Continuer";
	public static string MAX = "Max";
	/// <summary>
	/// MinMerc and MaxMerc are uppercase with a period and are separate fields from MAX, so
	/// changing MAX does not affect MaxMerc.
	/// </summary>
	public static string MinMerc = "MIN.";
	public static string MaxMerc = "MAX.";
	public static string RETALIATION = "Représailles";
	public static string HIRE = "ENGAGER";
	public static string RANDOM_ALLIANCE = "Aléatoire";
	
	/// <summary>
	/// The three station messages are whole sentences with no token or surrounding whitespace.
	/// </summary>
	public static string STATION_HAS_NO_GUNS = "Votre station de défense n'a actuellement aucune arme!";
	public static string UNWANTED_STATION_CARDS = "Utilisez les cartes indésirables pour alimenter votre station.";
	public static string NO_CARDS_FOR_THIS_UPGRADE = "Vous n'avez aucune carte qui puisse alimenter cette section de la station.";
	/// <summary>
	/// Holds 26 entries, indices 0 to 25. Index 0 names a station that has not been built yet, and
	/// later indices move through weapon platforms, defence stations, deep-space bases, war
	/// platforms, star bases and war moons. Reading is by position, so the list order is the only
	/// link between a station tier number and its name.
	/// </summary>
	public static string[] stationChassisName = new string[]{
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
		"Lune de guerre ultime"};


	/// <summary>
	/// Has five group names at indices 0 to 4, in the same order as the five rows of
	/// stationGotEffects below.
	/// </summary>
	public static string[] stationGroupNames = new string[]{"Tourelles légères", "Tourelles lourdes", "Escorte de chasseurs", "Tourelles à missiles", "Plaque de blindage"};

	/// <summary>
	/// A jagged array with five rows of six entries each. Row r matches stationGroupNames[r] by
	/// subject; for example, row 3 lists missile batteries under "Tourelles à missiles", and row 4
	/// lists armour under "Plaque de blindage". Column 0 of every row is string.Empty, so
	/// stationGotEffects[r][0] shows nothing, and named effects run from column 1 to column 5.
	/// </summary>
	public static string[][] stationGotEffects = new string[][]{
		new string[]{string.Empty, "Tourelles à canon", "Tourelles à bobine", "Tourelles à laser supplémentaires", "Tourelles à rail", "Tourelles Flak supplémentaires"},
		new string[]{string.Empty, "Tourelles à canon", "Tourelles à canon lourd", "Tourelles à lance supplémentaires", "Tourelles à rail", "Tourelles à Plasma"},
		new string[]{string.Empty, "Escorte légère", "Escorte lourde", "Escorte de bombardier", "Escorte dintercepteurs", "Baies de lancement de chasseur"},
		new string[]{string.Empty, "Batterie de missiles", "Batterie de missiles lourds", "Missiles avancés", "Missiles avancés lourds", "Tourelles à proton"},
		new string[]{string.Empty, "Blindage additionnel", "Blindage robuste", "Blindage à énergie", "Blindage à bouclier", "Blindage ultime"}};
	
	/// <summary>
	/// Holds 21 titles, indices 0 to 20. The last one contains \n, so it displays as two lines.
	/// </summary>
	public static string[] titleText = new string[] {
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
		"WAR\nMagasin"};

	/// <summary>
	/// The line breaks in the source inside the initializer do not start new groups, so indices run
	/// straight through from 0. Index 0 and index 4 have identical text, and some later entries,
	/// such as the full-data-banks sentence, are complete sentences rather than short labels.
	/// </summary>
	public static string[] buttonText = new string[] {"NOUVEAU PERSONNAGE", "SE CONNECTER AVEC",
		"COMPTE EXISTANT", "Nouveau compte", "NOUVEAU PERSONNAGE", "Entrer le nom d'utilisateur", "Entrer votre mot de passe StarPigs", "Nom d'utilisateur enregistré", "Mot de passe enregistré", "Choisir ce personnage", "Se connecter avec un compte existant", "Entrer un nom d'utilisateur", "Entrer un mot de passe", "Réentrer le mot de passe", "Jouer", "Veuillez entrer un mot de passe.", "Enregister un nouveau compte", "Préc", "Suiv", "Choisir un autre personnage", "Retraite tactique",
		"Retour au menu", "Cibler", "Commencez l'attaque!", "Voler", "Attaquez!", "RAID FURTIF", "LANCER UN DUEL", "Supprimer les cartes indésirables",
		"Annuler la suppression", "Les banques de données sont pleines. Supprimez les cartes indésirables pour libérer de l'espace.", "Gagnez des batailles contre des cartes gratuites", "OBETNIR DES CARTES GRATUITES", "Revenez demain pour plus de cartes gratuites", "Chassis de vaisseau", 
		"Accélérer", "Evasion", "Blindage", "Bouclier", "Amélioration de chargement", "Emplacement de module", "Les améliorations de chassis sont verrouillées jusqu'au niveau 4", "Arme déverrouillée"};

	/// <summary>
	/// Blank source lines inside the initializer add no elements, so indices continue without a gap
	/// across them. Several entries use \n to put a second sentence on its own line in the same
	/// message.
	/// </summary>
	public static string[] tutorialText = new string[]{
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
		
		"Des armes différentes peuvent s'avérer utiles dans des situations différentes.\nLa défense Flak peut descendre les missiles alors que le canon de base inflige plus de dommages.",
		"Bienvenue à la bataille, Capitaine!",
		"Vous rappelez-vous de votre entrainement au combat?",
		"Non! Et bien, ça ne sera pas un problème. Je vais charger un ESPACE-HEX pour vous.",
		"Voici l'ESPACE-HEX, vous pouvez voir vos destroyers sur la gauche.\nOn peut aussi voir les éclaireurs Snail.",
		"Vous pouvez commander vos vaisseaux en cliquant simplement sur eux puis en choisissant une destination.",
		"Votre destroyer est à présent à côté de l'éclaireur Snail. Choisissez-le comme cible.",
		"Parfait!\nMaintenant sélectionnez votre destroyer comme attaquant.",
		"Vous êtes prêt à engager l'ennemi!\nPressez le gros bouton pour attaquer.",
		"Maintenant qu'un des Snail a été vaporisé, déplacez votre destroyer vers les deux autres.",
		"En utilisant l'ESPACE-HEX, vous pouvez accélerer le combat en attaquant plusieurs ennemis à la fois.",
		"Essayez de sélectionner les deux éclaireurs Snail restants.",
		"Maintenant sélectionnez votre destroyer comme attaquant à nouveau.",
		"Tout ce qu'il reste à faire, c'est d'attaquer!",
		"Bien joué, avec ces Snail hors de notre route, nous sommes plus près de rejoindre la guerre!",
		
		"Les Snail nous surpassent en force cette fois. Vous devez regrouper vos forces.",
		"Sélectionnez des vaisseaux de votre flotte et placez-les dans l'ESPACE-HEX,",
		"Soyez prudent, utilisez vos chasseurs pour faire du repérage.",
		"Il y a beaucoup plus de Snail sur le chemin, essayez de les repousser le plus vite possible.",
		"Sélectionner un squadron de vaisseaux.",
		"Choisissez un espace vide comme destination!",
		"Choisissez un secteur à capturer!",
		"Bon boulot, Capitaine!\nMais vous aurez besoin d'une force de frappe plus grande.",
		"Avant de continuer à nettoyer la zone des Snail. Rendez-vous aux Banques de Données.",
		"Vous utilisez les Banques de Données pour renforcer votre flotte de bataille.\nRendez-vous y maintenant.",
		"Nos chercheurs ont developpé de nouvelles technologies.\nRendez-vous à l'arsenal pour y jeter un oeil.",
		"Vous vous êtes suffisamment bien débrouillés pour gagner de nouveaux vaisseaux pour votre flotte.\nRendez-vous aux BANQUES DE DONNEES pour les recevoir.",
		"Vos efforts vous ont ouvert le chemin vers la guerre! Mais avant cela, les chercheurs ont besoin de vous voir.\nRendez-vous à l'ARSENAL.",
		"Vous vous débrouillez très bien dans les batailles mais nos ressources limitées ne dureront pas éternellement.",
		"Chaque vaisseau que vous envoyez à la bataille est piloté par de braves Pigs qui risqueront tout pour vous.",
		"Vu que tous les commandants de notre flotte ont besoin de pilotes, nous avons décidé de partager les recrues en fonction de votre talent en tant que chef.",
		"Vous pouvez voir une barre tout en bas à gauche de votre écran.",
		"Cette barre indique combien de pilotes vous avez et de combien vous avez besoin.",
		"Si vous n'avez pas assez de pilotes, voici ce qui se passera...",
		"Pour réquisitionner plus de pilotes et d'autres ressources tandis que notre technologie se développe; rendez-vous à l'écran Base.",
		"Accès à la guerre JcJ verrouillée.\nBattez les Snail restants autour de Porkulon 2B pour y avoir accès!",
		"Ici nous serons en mesure de défier d'autres flottes en combat et d'aller sur des missions spéciales.",
		"Bien sûr, avec les Snail autour de Porkulon 2B, la route pour la guerre nous est fermée.",
		"Donc allez-y et prenez votre flotte pour écraser les Snail!\nLa guerre a besoin de vous!",
		"Ca y est! Les Snail ont été suffisamment repoussés de Porkulon 2B pour que vous rejoingnez la guerre porprement dite!",
		"Vous pouvez soit continuer de combattre les Snail, soit vous lancer dans la guerre!",
		"Ces Snail se regroupent après l'attaque initiale.\nUn seul destroyer n'y suffira pas.",
		"Je vous ai fourni d'autres vaisseaux à utiliser.\nSélectionnez simplement ces nouveaux vaisseaux pour les ajouter à votre flotte.",
		"Super, vous êtes maintenant parés pour continuer à détruire les Snail.\nRendez-vous sur la page MISSIONS pour continuer.",
		"Votre prochaine mission va vous emmener dans une ceinture d'astéroïdes, vous devez ajouter ces nouveaux chasseurs à votre flotte.",
		"Votre flotte est prête pour la bataille.\nRendez-vous sur la page MISSIONS pour continuer.",
		"Chaque jour, vous pouvez gagner plus de vaisseaux pour votre flotte en remportant des duels.",
		"Trois victoires débloqueront ces vaisseaux.\nRecevez vos cartes gratuites maintenant.",
		"Vous pouvez aussi utiliser de la Matière Sombre pour avoir plus de cartes.",
		"Remporter un défi supplémentaire nous permettra d'entrer dans la guerre.\nLorsque vous serez prêt, rendez-vous sur la page MISSIONS."};
	
	/// <summary>
	/// Index 0 is string.Empty. Indices 1 to 5 match resourceNames[1] to resourceNames[5] by
	/// content; for example, the yellow entry at 1 fits Glocus, described in resourceDescriptions
	/// as yellow crystals. As a result, resDescriptions[i] goes with resourceNames[i], and the
	/// pilots slot stays blank.
	/// </summary>
	public static string[] resDescriptions = new string[]{string.Empty,
		"Couleur: Jaune\nRareté: Commune\nToxicité: Aucune\nSource: Cratères de lave\nUtilisée pour les lasers et les vaisseaux avancés.",
		"Couleur: Rouge\nRareté: Non-commune\nToxicité: Aucune\nFait intéressant: Aucun\nFait des alliages super résistants pour les vaisseaux plus gros.",
		"Couleur: Vert\nRareté: Rare\nToxicité: Elevée\nAutre emploi: Peinture pour Zombie\nAdapté pour les armes nucléaires.",
		"Couleur: Argent\nRareté: Haute\nUn matériau étonnamment résistant requis pour les vaisseaux avancés.",
		"Couleur: Bleu\nRareté: Légendaire\nEmplois : Tout ce qui est vraiment puissant."};

	/// <summary>
	/// Indices 0 and 1 are empty, and further string.Empty entries are scattered through the list,
	/// so those positions show nothing. Blank source lines add no elements. The last ten entries
	/// describe modules in free sentences rather than the "Dommage:/Portée:" stat layout used above
	/// them.
	/// </summary>
	public static string[] wepDescriptions = new string[]{string.Empty, string.Empty,
		"Dommage: Faible\nPortée: Courte\nCadence de tir: Elevée\nEnveloppe: Tout en métal\nUne arme simple pour les premiers vaisseaux.",
		"Dommage: Faible\nPortée: Courte\nCadence de tir: Elevée\nEnveloppe: Tout en métal\nGénial pour descendre les chasseurs.",
		"Dommage: Moyen\nPortée: Courte\nCadence de tir: Très élevée\nTubes: 6\nDéchire facilement les petits vaisseaux.",
		"Dommage: Faible\nPortée: Extrême\nTirs: 1\nNuisance: Forte\nNe peut être stoppé que par une tourelle Flak.",
		"Dommage: Faible\nPortée: Extrême\nTirs: 4\nNuisance: Extrême\nInstallez-les sur vos corvettes.",
		"Dommage: Moyen\nPortée: Extrême\nTirs: 10\nTue: Bombardiers\nTransforme les croiseurs en plateformes de missiles.",
		"Dommage: Moyen\nPortée:Moyenne\nCadence de tir: Faible\nTubes: 1, très gros\nDétruit les petits vaisseaux en un seul tir.",
		string.Empty, string.Empty,
		"Dommage: Moyen\nPortée: Moyenne\nCadence de tir: Moyenne\nChamp magnétique: Violet\nAméliorations avancées au dessus de notre vieille tech.",
		string.Empty,
		"Dommage: Moyen\nPortée: Longue\nCadence de tir: Faible\nPlus grande crainte: Boucliers\nDescend les cibles de loin.",
		"Dommage: Elevé\nPortée: Bout portant\nTirs: 1\nFournit: Remboursement\nDonne aux chasseurs une puissance supplémentaire.",
		"Dommage: Elevé\nPortée: Extrême\nTirs: 10\nDonne un soutien à longue portée supplémentaire contre les nuées de chasseurs.",
		"Dommage: Moyen\nPortée: Extrême\nTirs 4\nPrincipal utilisateur: Griefer\nMaintenant plus robuste et agaçant.",
		string.Empty,
		"Dommage: Elevé\nPortée: Longue\nCadence de tir: Constante\nPénétration: Forte\nUse les boucliers ennemis.",

		"Dommage: Elevé\nPortée: Longue\nCadence de tir: Constante\nTire sur: Tout\nPas de rotation requise.",
		"Dommage: Elevée\nPortée: Longue\nCadence de tir: Constante\nGénial: Oui\nMaintenant nous pouvons abattre les vaisseaux lourds de loin.",
		"Dommage: Extrême\nPortée: Elevée\nTirs: 1\nGénial: Oui\nElimine facilement les destroyers.",
		"Dommage: Extrême\nPortée: Elevée\nTirs: 2\nPour quand vous aurez vraiment besoin de descendre ce vaisseau mère.",
		"Dommage: Elevé\nPortée: Courte\nCadence de tir: Faible\nTraînée: Hélice\nFait que les detroyers sont dangereux à nouveau.",
		"Dommage: Elevé\nPortée: Courte\nCadence de tir: Faible\nTraînée: Hélice\nAvec un arc de tir de 180??.",
		"Dommage: Elevé\nPortée: Moyenne\nCadence de tir: Bonne\nCible: Lente et grande\nCanon anti vaisseau mère puissant.",
		string.Empty,
		"Dommage: Elevé\nPortée: Courte\nCadence de tir: Moyenne\nMiniaturisé pour s'adapter sur les chasseurs!",
		"Dommage: Extrême\nPortée: Moyenne\nCadence de tir: Faible\nEnergie: Vert pure\nPeut-être plus puissant qu'une torpille.",
		"Dommage: Extrême\nPortée: Moyenne\nCadence de tir: Faible\nTout vaisseau lourd à proximité mourra promptement. A moins que les boucliers entrent en jeu.",
		"Dommage: Lourd\nPortée: Longue\nExplosion: Large\nBoucliers: Tomberont\nLa mort sur un bâton.",
		string.Empty,
		"Dommage: Elevé\nPortée: Moyenne\nEtincelle: Beaucoup\nLa tourelle ultime pour éliminer les petits vaisseaux.",
		string.Empty,
		"Dommage: Dément\nPortée: Longue\nTirs: 4\nMaintenant au moins 4 choses mourront d'une mort atomique.",
		"Dommage: Dément\nPortée: Longue\nTirs: 1\nQuelqu'un veut une mort par explosion à domicile?",

		"Donne un énorme boost au bouclier de votre vaisseau. Fournit une défense très utile contre les lasers.",
		"Laissez vos vaisseaux poursuivre leurs cibles avec des moteurs supplémentaires.",
		"Augmente la portée de toutes vos armes.",
		"Fait que les missiles et torpilles en approche ratent leur cible la plupart du temps.",
		"Augmente le blindage brute d'un vaisseau.",
		"Boost considérablement les boucliers contre les armes énergétiques.",
		"Les chasseurs ne perdront pas de santé après une bataille en incluant ce vaisseau.",
		"Fait que tous les vaisseaux supplémentaires coutent moins cher quand ce vaisseau est en jeu.",
		"Répare les dommages après chaque combat.",
		"Augmente la puissance de frappe de tous les vaisseaux dans la bataille."};

	/// <summary>
	/// Holds 16 entries, and index 0 already holds a real description, unlike resDescriptions and
	/// wepDescriptions, which start with empty slots. The same numeric id therefore lands on a
	/// different offset in this array than in those.
	/// </summary>
	public static string[] chaDescriptions = new string[]{"Blindage: Faible\nArmes: Canons simples\nMobilité: Bonne\nSimplicité: Totale\nLa bête de somme basique de votre flotte.",
		"Blindage: Moyen\nArmes: Canons simples\nMobilité: Bonne\nPlan: Attaque\nSuffisamment robuste pour résister aux canons .",
		"Blindage: Faible\nArmes: Tourelles\nMobilité: Bonne\nRégime: Chasseur\nUn vaisseau de défense efficace contre les chasseurs.",
		"Blindage: Moyen\nArmes: Tourelles\nMobilité: Bonne\nUtilisations: Customisable\nUn très bon petit vaisseau polyvalent.",
		"Blindage: Aucun\nArmes: A peine\nMobilité: Incroyable\nVitesse: Incomparable\nEssaimer de grandes cibles avec ceux-ci.",
		"Evasion: Bonne\nMobilité: Bonne\nGénial: Très\nSuffisamment habile pour esquiver les tirs en approche.",
		"Evasion: Démente\nMobilité: Excellente\nAussi évasif qu'un chasseur mais équipé d'armes.",
		"Blindage: Moyen\nArmes: Canons lourds\nMobilité: Moyenne\nDesign: Brique\nVulnérable aux chasseurs.",
		"Blindage: Moyen\nArmes: Tourelles\nMobilité: Moyenne\nCraint: Rien\nUn très bon vaisseau polyvalent.",
		"Blindage: Elevé\nArmes: Canons lourds\nMobilité: Faible\nVaisseaux lourd et robuste, parfait pour attaquer des plus gros vaisseaux.",
		"Armes: Grosse bombe\nMobilité: Ok\nVision: En tunnel\nL'ultime arme anti croiseur.",
		"Armes: Bombes\nMobilité: OK\nDéfenses: Tourelles\nAvec une charge utile plus grande, ce vaisseau est craint.",
		"Blindage: Elevé\nArmes: Tourelles lourdes\nMobilité: Faible\nTaille: Massive\nConnu pour défaire une grande flotte.",
		"Blindage: Dément\nArmes: Toutes\nConnu pour défaire toute une flotte de croiseurs!",
		"Blindage: Moyen\nArmes: Chasseurs\nRole: Soutien\nGardez ces vaisseaux en arrière-garde.",
		"Blindage: Elevé\nArmes: Intercepteurs\nLe vaisseau le plus dangereux qui soit."};

	/// <summary>
	/// Holds 12 entries. The first 11 begin with "+" and the last begins with "-", so the sign in
	/// the text shows whether the effect helps or hurts.
	/// </summary>
	public static string[] boosts = new string[]{"+ Descend les missiles",
		"+ Défense contre les armes énergétiques",
		"+ Vitesse et manoeuvrabilité",
		"+ Portée d'arme",
		"+ Esquive de missiles",
		"+ Niveau de blindage",
		"+ Défense contre les armes à plasma",
		"+ Remplacement de chasseurs post-combat",
		"+ Déploiement de flotte moins chère",
		"+ Réduction des dommages",
		"+ Boost de flotte de combat",
		"- Subira des dommages en étant à cours de munitions"};


	/// <summary>
	/// Holds 11 entries. Index 2 ends with a space so a user name can follow it directly. Indices 6
	/// to 8 describe increasing amounts of saved credentials: nothing saved, the user name only, or
	/// both.
	/// </summary>
	public static string[] options = new string[]{"Options de jeu",
		"Son de l'application",
		"Connecté en tant que ", "DECONNEXION", "Stockage de compte",
		"Authentifié Facebook.",
		"Nom d'utilisateur non enregistré.",
		"Nom d'utilisateur enregistré.\nMot de passe non enregistré.",
		"Nom d'utilisateur enregistré.\nMot de passe enregistré.",
		"Vous pouvez le statut des informations du compte sur l'écran de connexion.",
		"Quitter"};
	
	
	/// <summary>
	/// Holds 15 entries. Indices 1 and 2 hold the same text. The fragments are joined around a name
	/// and an amount, for example name + shopWords[1] + 200 + shopWords[3] gives "&lt;name&gt; a
	/// besoin 200 de plus de crédits.".
	/// </summary>
	public static string[] shopWords = new string[]{"Choisissez ce que vous désirez", " a besoin ", " a besoin ", " de plus de crédits.",
		" de plus de Matière Sombre.", "Chargement des produits disponible.", "Echange", "Taux d'échange", "Quitter", "MATIERE NOIRE GRATUITE", "Boosts",
		"Echanger maintenant", "Magasin", "Retour", "Acheté"};
	
	
	/// <summary>
	/// Holds six names, with pilots at index 0 and the five materials at 1 to 5. resDescriptions
	/// and resourceDescriptions follow the same index order.
	/// </summary>
	public static string[] resourceNames = new string[]{"Pilotes", "Glocus", "Duranite", "Madioactus", "Superlite", "Purite"};
	
	/// <summary>
	/// A public writable static initialized to true. Any code can change it, and the new value is
	/// shared by every reader for the rest of the process.
	/// </summary>
	public static bool isEnglish = true;
	
	public static string getStarterPack = "Obtenez votre pack de départ!";
	/// <summary>
	/// The level limit 10 is part of the sentence, as it is in doubleDarkMatter, so the two texts
	/// must be edited together if that level changes.
	/// </summary>
	public static string offerExpires = "L'offre expire au niveau 10!";
	
	
	/// <summary>
	/// Indices 0 to 6 are labels. Indices 7 and 8 are fragments: gameProgress[7] + 12 +
	/// gameProgress[8] + 3 gives "Ma progression:\n\nNiveau 12\nTaux de guerre 3", with the level
	/// on its own line after a blank one. Indices 9 to 12 are offer lines.
	/// </summary>
	public static string[] gameProgress = new string[]{
		"Pourcentage de déverrouillage", "Armes", "Vaisseaux", "Améliorations", "Pourcentage de Banque de Données", "Cartes de vaisseaux", "Banques de Données",
		"Ma progression:\n\nNiveau ", "\nTaux de guerre ", "Offre limitée ??? Gagnez le double de Matière Sombre pour tout achat!",
		"Obtenez des crédits et de l'xp supplémentaires chaque jour!", "Obtenez des crédits supplémentaires chaque jour!", "Obtenez de l'xp gratuite chaque jour!"};
	
	
	/// <summary>
	/// Index 1 has no trailing space, so welcomeText[1] + 500 would give "collecter500". A space is
	/// needed before the number, and index 2 supplies its own leading space, as in " crédits".
	/// Index 3 also starts without a space.
	/// </summary>
	public static string[] welcomeText = new string[] {"Bon retour!", "Je suis parvenu à collecter", " crédits", "pendant votre pause durant la guerre. Revenez chaque jour pour plus de crédits!",
		" des crédits sont dus à votre excellente performance dans la guerre!", "Merci!"};
	
	
	/// <summary>
	/// The entries ending in ": " take an appended value, so battleOutcomes[8] + 120 gives "XP
	/// GAGNEE: 120". The two defeat phrases at indices 1 and 5 are separate entries and are chosen
	/// by index.
	/// </summary>
	public static string[] battleOutcomes = new string[]{"VOUS AVEZ VAINCU", "VOUS AVEZ PERDU CONTRE", "VOTRE FLOTTE A ETE VICTORIEUSE", "MISSION ECHOUEE", 
		"Essayez une autre configuration de flotte pour réussir la mission.", "VOTRE FLOTTE A ETE ANEANTIE", "PAIEMENT DE LA MISSION: ", "ARGENT VOLE: ", "XP GAGNEE: ", "Meilleure arme: ", "Meilleur chassis: ",
		"Dommage: ", "D'autres missions sont disponibles!"};
	
	
	/// <summary>
	/// Holds four entries. Indices 2 and 3 are two wordings of the same out-of-date-version
	/// message, one pointing to the store and one to the browser cache.
	/// </summary>
	public static string[] connectIssues = new string[]{"Ne peut communiquer avec les serveur!", "Connexion au serveur perdue!", "La version n'est plus à jour, veuillez la mettre à jour dans l'app store!","La version n'est plus à jour, veuillez rafraîchir le cache de votre navigateur."};
	
	
	public static string doubleDarkMatter = "Matière Sombre doublée pour tout achat avant le niveau 10!";
	
	/// <summary>
	/// Holds two entries: a partial restock at index 0 and a complete restock at index 1.
	/// </summary>
	public static string[] restock = new string[]{"Réapprovisionnement","Réapprovisionnement complet"};
	
	
	/// <summary>
	/// Holds 20 entries. Indices 0 and 1 start with a space so they can follow other text. From 1
	/// to 7 hours, the index equals the number of hours plus 6, so 3 hours is index 9 ("3 heures").
	/// Indices 14, 16 and 18 carry literal X markers for a number, and index 16 uses four X's where
	/// the others use three.
	/// </summary>
	public static string[] timeStrings = new string[]{" dès que prêt"," au maximum","Besoin de plus de ressources", "~8 heures", 
		"moins de 5 mins", "10 minutes", "30 minutes", "1 heure", "2 heures", "3 heures", "4 heures", "5 heures", "6 heures", "7 heures", 
		"il y a XXX jours.", "hier.", "il y a XXXX heures.", "il y a 1 heure.", "il y a XXX minutes.", "A l'instant"};

	
	/// <summary>
	/// Entries that begin with a space follow a player name, and those that end with a space
	/// precede a name or amount. For example, newsText[6] + name + newsText[7] + 250 gives "Vous
	/// avez fait un raid sur &lt;name&gt; et avez volé 250".
	/// </summary>
	public static string[] newsText = new string[]{" a fait un raid sur votre système et a volé ","Vous avez subi un siège et avez perdu ",
		" vous a défait en duel et a gagné ","Vous avez été défié et avez perdu "," s'est lâchement enfui en faisant un raid sur votre système.",
		"Vous vous êtes défendu contre un raid.", "Vous avez fait un raid sur ", " et avez volé ","Vous avez fait un raid sur un autre joueur et volé ","Vous avez défié "," et avez gagné ","Vous avez remporté un duel et gagné ",
		"Vous avez échoué votre attaque sur ","Vous avez échoué votre attaque.","Vous avez abandonné votre ataque sur ","Vous avez fait retraite lors d'un raid.","Vous avez été engagé par ", " et avez gagné ",
		"Vous avez été engagé et avez gagné ", "Vous avez été mis en déroute par ",
		"Vous avez été mis en déroute.","Vous avez engagé ", " pour ", " Vous avez été engagé et avez gagné ","Vous avez mis en déroute ", " récupérant ",
		"Vous avez renvoyé un mercenaire et avez gagné ","Votre mercenaire ", " a été débauché vous faisant gagner ","Votre mercenaire a été débauché vous fournissant "};
	
	
	/// <summary>
	/// Holds ten entries made of five names at indices 0 to 4 and their five descriptions at
	/// indices 5 to 9 in the same order. Index i pairs with i+5, so index 0 (the daily credit
	/// boost) goes with index 5 (double daily credits).
	/// </summary>
	public static string[] purchaseNames = new string[]{"Boost de crédits journalier", "Gain d'xp journalier", "Boost d'amélioration d'équipement", "Pas de pubs", "VIP",
		"Double les crédits reçus chaque jour.", "Donne un bonus d'xp tous les jours.", "Diminue de moitié le temps d'attente des améliorations.",
		"Retire toutes les pubs de l'app.", "Les ressources ne sont plus utilisées et tous les autres ci-dessus!"};
	
	
	/// <summary>
	/// Index 0 is a header split across lines by \n, and index 1 is a continue label. From index 2
	/// onward, even indices hold the longer lines and each following odd index holds the short
	/// reply, so 2 pairs with 3 and 16 pairs with 17.
	/// </summary>
	public static string[] introText = new string[]{"LE VAISSEAU STAR: Côté ensoleillé au dessus \nCROISEUR DE CLASS ALBATROSS",
		"Continuer", "Bienvenue à votre première affectation, Commandant!", "Bienvenue", "Nous avons une petite infestation de Snail autour de Porkulon 2B.",
		"Pas Porkulon 2B!", "Si, Porkulon 2B.\nNous ne pouvons pas continuer la glorieuse guerre galactique avec ces Snail dehors.",
		"C'est terrible", "Cet éclaireur Snail a été repéré récemment près de Porkulon 2B.\nMais les Snail ne voyagent jamais seuls.",
		"En effet monsieur", "Les projections de nos informaticiens estime que 71 vaisseaux Snail exactement seron là.", "Ca parait correct",
		"Prenez un destroyer et rejoignez le Capitaine Twilly dans l'Espace-H.","Ils ont l'air puissants","Vous devez nettoyer la zone des Snail et réouvrir notre route pour la zone de guerre.",
		"Bien sûr, monsieur","Réussissez cette affectation et je verrai pour vous obtenir votre propre flotte pour la guerre!","A la bataille!"};
	
	
	/// <summary>
	/// Holds five complete tutorial sentences, each shown on its own with no joining.
	/// </summary>
	public static string[] resourceTutorial = new string[]{"Ici, vous verrez les descriptions de toutes les ressources que vous avez de disponible.",
		"Les ressources peuvent être améliorées et augmentées en quantité en appuyant calmement sur le bouton Améliorer!",
		"Pourquoi ne pas essayer maintenant?","D'autres améliorations requierront plus de crédits.",
		"Les ressources se rechargeront avec le temps mais vous pouvez toujours accélérer cela en utilisant de la Matière Sombre."};
	
	
	/// <summary>
	/// Index 0 starts with a space so it follows the attacker's name, and index 1 ends with \n so
	/// the text appended after it starts on a new line.
	/// </summary>
	public static string[] retaliateString = new string[]{" vous ont attaqué. Faites un raid sur eux en retour pour les piller ","Ripostez!\n"};
	
	
	/// <summary>
	/// Holds six stat labels. Index 1 starts with a space so it can follow an amount, as in 500 +
	/// playerStats[1].
	/// </summary>
	public static string[] playerStats = new string[]{"Nom", " Argent par jour", "Niveau", "Honneur de bataille", "Points de guerre", "Valeur d'embauche"};
	
	
	/// <summary>
	/// Holds six descriptions in the same order as resourceNames, so index 0 describes pilots and
	/// indices 1 to 5 describe the materials.
	/// </summary>
	public static string[] resourceDescriptions = new string[]{"L'espérance de vie moyenne d'un pilote est courte. Très courte. Heureusement nous avons d'innombrables nouvelles recrues qui arrivent à tout moment de notre monde.",
		"Ces cristaux incandescents sont magnétiques, conducteurs, jaunes et brillants. Tous les facteurs nécessaires à la construction d'armes qui ont l'air cool à installer sur nos vaisseaux.",
		"Normalement une pierre rouge friable, ajoutez-y simplement un peu d'acier de fibres de carbon et d'amour pour en faire un matériau très résistant pour des vaisseaux et des canons plus gros.",
		"Lorsque les scientifiques ont trouvé la première fois ce minéral vert incandescent, ils savaient qu'il aurait l'air cool en boite de nuit. Il fonctionne aussi dans les bombes nucléaires.",
		"Le nom dit tout, ce matériau fonctionne à la perfection pour la construction de vaisseaux compacts qui voleront rapidement au travers des combats et des astéroïdes avec seulement des fissures mineures.",
		"Si le Glocus et le Madioactus avait un enfant et l'avait peint en bleu scintillant, alors ça serait ça. Utile en toute occasion, juste un peu difficile à trouver."};
	
	
	/// <summary>
	/// Indices 3, 4 and 5 end with "dans ", so a duration appended directly completes the sentence,
	/// for example fleetResources[6] + "2 heures" gives "Ressources pleines dans 2 heures". Indices
	/// 8 and 9 are the same word in different cases and are separate entries.
	/// </summary>
	public static string[] fleetResources = new string[]{"Ressources requises pour ravitailler la flotte!",
		"Amélioration requise pour ravitailler la flotte!",
		"La flotte utilise trop de ressources pour qu'on puisse la ravitailler!",
		"Améliorez ou réapprovisionnez pour ravitailler la flotte!\nRessources prêtes dans ",
		"Réapprovisionnez pour ravitailler la flotte!\nRessources prêtes dans ",
		"Améliorez la capacité de stockage de vos provisions!\nRessources pleines dans ",
		"Ressources pleines dans ", "Améliorez la capacité de stockage de vos provisions!", "Améliorer", "AMELIORER", "Remplir", "Réapprovisionner "};
	
	public static string yourWarFleet = "VOTRE FLOTTE DE GUERRE";
	
	/// <summary>
	/// fleetSize[0] + fleetSize[1] + 10 + fleetSize[2] gives "Taille de la flotte\nNiveau 10
	/// requis", with the level requirement on a second line.
	/// </summary>
	public static string[] fleetSize = new string[]{"Taille de la flotte", "\nNiveau ", " requis"};
	
	/// <summary>
	/// Holds four tab titles. Index 3 begins with a space, so it renders offset from the edge it is
	/// placed at.
	/// </summary>
	public static string[] homeTitles = new string[]{"RESSOURCES", "MERCOS", "CLASSEMENT", " SOCIAL"};
	
	
	/// <summary>
	/// Holds 15 entries. Indices 4 and 5 begin with a space so a number can lead, for example 5 +
	/// mercText[4] gives "5 heures". Index 2 ends with ": " for an appended value. Index 10 uses
	/// \n\n to separate its paragraphs, and index 14 starts each rule with "-" after a blank line.
	/// </summary>
	public static string[] mercText = new string[]{"Engagé pour", "Coût de prép", "En préparation: ",
		"Prêt!"," heures"," minutes", "s","FEU", "PREP MAINTENANT", "Préparation",
		"Déverrouillez les mercenaires au niveau 8!\n\nLes mercenaires sont des vaisseaux engagés parmi les autres joueurs qui peuvent participer à vos batailles pour augmenter plus encore la puissance de votre flotte de guerre.",
		"Trouver de nouveaux mercenaires",  "Engager", "Coût d'engagement", "-Vous pouvez engager des mercenaires pour vous aider dans les défis sans utiliser de ressources supplémentaires.\n\n-Vos mercenaires ne peuvent pas vous attaquer.\n\n-Si un autre joueur ré-engage votre mercenaire, vous vous ferez un petit profit.\n\n-Les mercenaires ne peuvent être utilisés qu'une fois toutes les 24 heures à moins que vous ne payez un bonus."};
	
	
	/// <summary>
	/// Holds 29 entries. Indices 6 and 7 wrap a card name: dataBanksText[6] + name +
	/// dataBanksText[7]. Indices 12, 14, 16, 18 and 20 end with \n and are each followed by a short
	/// caption at the next index, forming label and caption pairs; indices 12 and 14 have the same
	/// text.
	/// </summary>
	public static string[] dataBanksText = new string[]{"BANQUES DE DONNEES", "Merci de jouer à Star Pigs.\nVoudriez-vous nous aider en faisant la critique de cette app'? Ceci nous aidera à fournir de nouvelles mises à jour à l'avenir.",
		"Evaluer maintenant!", "Une autre fois", "Ne pas me le demander", "Sélectionner une carte à améliorer!", "Améliorer votre ", " carte maintenant!", "Etendre la Banque de données",
		"Espace de la banque de donnée", "Supprimer des cartes", "Améliorer la carte!", "Obtenir d'autres cartes\n", "Pack débutant exclusif", "Obtenir d'autres cartes\n", "Cinq autres cartes",
		"Obtenir des cartes de niveau 20+\n", "Cinq cartes de niveau 20+", "Obtenir des cartes de niveau 30+\n", "Cinq cartes de niveau 30+", "Obtenir des cartes de niveau 40+\n", "Cinq cartes de niveau 40+",
		"Vous avez reçu de nouvelles cartes!", "Carte bonus rare disponible également!", "Obtenir le bonus\n1", "Carte bonus", "Ignorer le Bonus", "Continuer", "Espace utilisé: "};
	
	
	/// <summary>
	/// Holds 32 entries. Indices 18 and 19 wrap an opponent's name, so battleCore[18] + name +
	/// battleCore[19] forms one sentence. "XP: " appears at both index 4 and index 26, and entries
	/// ending in ": " or a space take an appended value.
	/// </summary>
	public static string[] battleCore = new string[]{"Cibles de guerre", "Mon classement: ", "Niveau ", "Points ", "XP: ", "Pas d'argent!", "En combat!", "Voler: ",
		"Batailles actives", "Ressources requises pour la bataille!", "Nombre du tour ", "Activité:", "BATAILLE!", "EFFACER", "VUE", "Victorieux", "Vaincu",
		"Choisir un adversaire", "Désolée ", " n'est pas disponible pour combattre pour le moment.", "Entrer un nom ici", "Chargement des données...", "Obtenir des emplacements de bataille!", "Obtenir maintenant!",
		"Emplacement de bataille", "Peut gagner: ", "XP: ", "Carte unique: Légendaire ", "Entrer dans la mission", "Revoir la mission", "Gagné: ", "Perdu: "};
	
	
	/// <summary>
	/// Holds 28 entries. The damage-state words at indices 4 to 8 end with a space so a following
	/// word stays separate. Index 4 matches ARMOURED in text but is a separate value. "Fin de tour"
	/// appears at both index 20 and index 22.
	/// </summary>
	public static string[] arenaText = new string[]{"Après avoir fait votre mouvement, la flotte ennemi sera en mesure de contre-attaquer.", "Maintenant l'ennemi peut placer ses propres cartes durant son tour.",
		"Votre tour finira lorsque vous tomberez à court d'énergie pour placer des cartes ou attaquer.", "Annuler l'attaque", "Blindé ", "Utilisé ", "Endommagé ",
		"Ebréché ", "Critique ", "ENTRANT DANS L'ESPACE-HEX", "En attente de l'adversaire", "Abandonner la bataille", "Commande de la flotte", "Préc.",
		"Portée de tir: ", "Portée: ", "Suiv.", "Mercenaires", "Retour au Quai", "En attente de la confirmation", "Fin de tour", "Retraite tactique", "Fin de tour", "Sélectionner une carte ou un hex", "Sélectionner un hex", 
		"Sélectionner une destination", "Sélectionner des vaisseaux supplémentaires", "Commencer le combat!"};
	
	
	/// <summary>
	/// Holds 16 names read by index. "Alliance Savane" appears at both index 1 and index 14, so
	/// those two indices display the same name.
	/// </summary>
	public static string[] eNames = new string[]{"Gardiens Immortels", "Alliance Savane", "Les Larbins Canins du Suzerain", "Les Pirates Bunny", "La Bordure Est", 
		"Servants de Thoth", "Menace Triassique", "La Singularité d'Aldebaran", "La Fédération Porque", "La République Sapienne Kleptocratique de la Vérité et de l'Ordre pour tous", 
		"Anarchie Indivisible", "Les Chats Suzerains", "Les Seigneurs de Guerre du Nord", "Longue portée", "Alliance Savane", "Les Maîtres Accipiter"};
	
	public static string chooseName = "Veuillez choisir un nom pour votre compte.";
	
	public static string passDontMatch = "Les mots de passe ne correspondent pas!";
	
	/// <summary>
	/// Differs from OF_THE only by its lowercase initial, and the two are separate fields.
	/// </summary>
	public static string ofThe = "du ";
	
	
	/// <summary>
	/// Holds nine tips. The credit, XP and token tips also appear in arenaBeforeArena and
	/// arenaBeforeChallenge, at different indices in arenaBeforeChallenge, so editing a tip's
	/// wording in one array leaves the copies in the other arrays unchanged.
	/// </summary>
	public static string[] arenaInArena = new string[]{"Chaque participant peut obtenir une grande récompense en crédit à la fin du défi.", "Participer vous donnera une grande récompense en XP lorsque le défi se terminera.", 
		"L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte!", 
		"Si votre flotte est lourdement endommagée, envisagez de le replacer par un neuf.", "Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de continuer de réparer votre flotte.",
		"Vous pouvez toujorus vous enfuir de la bataille si les choses tournent vraiment mal.", "Même perdre une bataille nous aidera dans l'effort de guerre.", 
		"Faites que vos amis vous aident à réparer votre flotte lorsqu'elle est endommagée.","Continez de combattre pour votre alliance pour vous assurer la victoire."};
	
	
	/// <summary>
	/// Holds seven tips. The first three match the first three of arenaInArena by index.
	/// </summary>
	public static string[] arenaBeforeArena = new string[]{"Chaque participant recevra une grande récompense en crédit à la fin du défi.", "Participer vous donnera une grande récompense en XP lorsque le défi se terminera.", 
		"L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte!", 
		"Ne déployez pas de cartes en défi que vous souhaitez garder pour votre flotte de guerre!", "Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de continuer de réparer votre flotte.",
		"Dites à vos amis de rejoindre votre alliance pour avoir plus de chances de gagner!",
		"Vos cartes décidents de votre flotte. Votre allaince sélectionnera le vaisseau conçu pour vous."};
	
	
	/// <summary>
	/// Holds nine tips. The shared credit tip sits at index 1 here rather than index 0, so an index
	/// taken from the two arrays above points one entry off in this one.
	/// </summary>
	public static string[] arenaBeforeChallenge = new string[]{"Lorsque le défi commence, sélectionnez l'alliance choisie et préparez-vosu à la gloire!", "Chaque participant recevra une grande récompense en crédit à la fin du défi.",
		"Participer vous donnera une grande récompense en XP lorsque le défi se terminera.", 
		"L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte!", 
		"Combattez en défi en envoyant vos cartes à l'effort de guerre.", "La flotte sélectionnée combattra les autres participants qui ont rejoint la bataille.",
		"Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de continuer de réparer votre flotte.", 
		"Revenez une fois que le défi commence!", "Seules vos cartes comptent dans le défi, tout le monde utilise les mêmes modèles."};
	
	
	/// <summary>
	/// Holds three alliance names, indices 0 to 2, read by position.
	/// </summary>
	public static string[] allianceNames = new string[]{"Les Charognards de la Savane", "L'Empire de la Brume du Milieu", "Les Maîtres Crottés"};
	
	
	/// <summary>
	/// Holds 38 entries. Several are fragments: allianceText[19] + 5 + allianceText[20] gives "Le
	/// défi finit dans 5 heures!", and allianceText[33] + 75 + allianceText[34] gives "Flotte à 75%
	/// de puissance". Indices 6 and 7 begin with a space to follow an amount, and entries
	/// containing \n put their final character on a second line.
	/// </summary>
	public static string[] allianceText = new string[]{"Bienvenue à la guerre ", "Bienvenue au défi d'alliance!", 
		"\nNous sommes actuellement en train de gagner le combat!", "\nNous devons combattre plus férocement pour gagner le contrôle!",
		"Vous avez gagné une récompense pour vos efforts dans le dernier défi!", "Vous avez gagné une super récompense vu que votre alliance a été victorieuse lors du dernier défi!",
		" Crédits", " XP", "Uniquement disponible pour les vainqueurs.", "Obtenez des crédits et de l'XP\n1", "toutes les récompenses", "Obtenez un jeton d'amélioration",
		"Obtenez des Crédits, de l'XP et un jeton d'amélioration\n1", "Chargement des données...", "Entrez dans la prochaine bataille d'alliance!", "Rejoindre cette alliance!\n2",
		"En train de rejoindre l'alliance", "Aucun alliance n'a encore l'avantage.", " est actuellement à la première place!", 
		"Le défi finit dans ", " heures!", "Le défi finit dans moins de deux heures!", "Un nouveau défi va ouvrir ses inscriptions dans ", 
		"Le prochain événement de défi d'alliance commence dans ", "Le prochain événement de défi d'alliance commence dans moins de deux heures!", "Le prochain événement de défi d'alliance ouvre dans ", 
		"Le prochain événement de défi d'alliance ouvre dans moins de deux heures!", "Ajouter une carte", "Réparer la flotte\n1", "Demander de l'aide.", 
		"Se connecter pour demander de l'aide.", "Dépêcher une nouvelle flotte", "Confirmer cette flotte!", "Flotte à ", "% de puissance", 
		"Flotte à pleine puissance", "Sélectionner", "Réparation de la flotte"};
}
