/*
 * Holds the game's German interface text as public static fields of TextG: single strings for
 * one-off messages, and string arrays plus one jagged array for groups such as buttons, tutorial
 * steps, weapon and chassis descriptions, shop, news, alliance and station texts. There is no
 * logic and no method; static field initializers set every value, and other code reads them by
 * name and index. Inside an array an entry is reached only by its position, so inserting or
 * removing one moves every later entry to a new index. Many entries are fragments whose leading or
 * trailing spaces, \n breaks and literal %1 markers are part of the stored value.
 */
using UnityEngine;

/// <summary>
/// TextG has no constructor and no instance members, so nothing needs an instance and all state
/// lives in the static fields below. None of the fields is readonly or const, so an assignment from
/// anywhere replaces the text for every later reader until the process ends.
/// </summary>
public class TextG{

	/// <summary>
	/// These ranked-play messages are separate fields rather than array entries, so they are
	/// reached by name and their order here carries no meaning.
	/// </summary>
	public static string RANKED_PLAY_IS_UNAVAILIABLE = "Rang Spiel ist nicht verfügbar, zu diesem Zeitpunkt.";
	public static string PLAY_RANKED_GAME_NOW = "Einen freien Platz Spielen Sie jetzt.";
	public static string MY_RANK = "My Ranking";
	public static string RANK_UP = "Ihr Ranking hat sich verbessert!";
	public static string WINS_NEEDED = "Gewinnen Sie mehr Kämpfe, um Ihr Ranking zu erhöhen.";
	public static string RANK_DOWN = "Sie wurden nach unten einen Rang degradiert!";
	public static string RESOURCES_REFRESHED = "Ressourcen aktualisiert wurden, weil der Sieg.";

	/// <summary>
	/// Twenty-one screen and panel titles at indexes 0 to 20. The last entry contains a \n, so it
	/// takes two rows wherever the text display honours line breaks.
	/// </summary>
	public static string[] titleText = {"Waffen",
		"Erweiterungen",
		"ERWEITERUNGSTIMER",
		"BEREIT",
		"Evasion",
		"Panzer",
		"Schild",
		"Stufe",
		"Module",
		"Schaden",
		"Schussweite",
		"Hinzufügen",
		"Löschen",
		"Kaufen",
		"Datenbanken",
		"Schiffsarsenal",
		"Missionsschlacht",
		"Allianzen",
		"Heimatbasis",
		"Ausbauflotte",
		"KRIEG\nLaden"};
	
	
	
	/// <summary>
	/// Forty-three login, deck and ship-screen labels at indexes 0 to 42. The trailing //N markers
	/// count from one, so the entry marked //N sits at index N-1: "Waffen freischalten", marked
	/// //43, is buttonText[42], and "Schiffschassis", marked //35, is buttonText[34]. Entries 0 and
	/// 4 hold identical text, so they can be told apart only by position.
	/// </summary>
	public static string[] buttonText = { "ERSTELLE EINEN NEUEN CHARAKTER",
		"EINLOGGEN MIT",
		"DAS VORHANDENE KONTO",//3
		"Das neue Konto",
		"ERSTELLE EINEN NEUEN CHARAKTER",
		"Gebe deinen Benutzernamen ein",
		"Gebe dein StarPigs-Passwort ein",
		"Benutzername gespeichert",
		"Passwort gespeichert",//9
		"Wähle diesen Charakter",
		"Einloggen mit vorhandenem Konto",
		"Benutzername eingeben",//12
		"Das Passwort eingeben",
		"Das Passwort erneut eingeben",
		"Beginne zu spielen",
		"Bitte das Passwort eingeben.",
		"Neues Konto registrieren",//17
		"Vorher",
		"Nächst",
		"Wähle anderen Charakter",//20
		"Taktischer Rückzug",
		"Zurück zu Menü",//22
		"Ziel",
		"Angriff beginnen!",
		"Entwende",
		"Angriff!",
		"HEIMLICHER ÜBERFALL",
		"OFFENE HERAUSFORDERUNG",//28
		"Unerwünschte Karten löschen",
		"Das Löschen abbrechen",
		"Datenbanken sind voll. Lösche unerwünschte Karten um Platz zu   schaffen.",//31
		"Gewinne Schlachten für kostenlose Karten",
		"BEKOMME JETZT KOSTENLOSE KARTEN",//33
		"Komme morgen wieder, um kostenlose Karten zu bekommen",//34
		"Schiffschassis",//35
		"Beschleunigung",
		"Evasion",
		"Rüstung",
		"Schilder",
		"Waffenkonfiguration erweitern",
		"Modulsteckplatz",//41
		"Chassiserweiterungen sind bis Level 4 gesperrt",//42
		"Waffen freischalten"};//43
	
	
	
	/// <summary>
	/// Sixty-four tutorial lines at indexes 0 to 63. Here the //N markers equal the zero-based
	/// index, so the line marked //22 is tutorialText[22]. A \n inside a line splits it into two
	/// rows, and several lines start with a space that is kept in the value. Inserting a line in
	/// the middle moves every later line to the next index.
	/// </summary>
	public static string[] tutorialText = {"Willkommen in die Waffenkammer, Sir!\nIch bin hier, um für alle Ihren Waffenbedürfnisse zu sorgen.",
		"Ich habe die Ressourcen bereitgestellt, um die Waffen Ihrer Schiffe zu verbessern.",//1
		"Wähle jetzt die Erweiterungsschaltfläche!",
		"Hier kannst Du sowohl Schaden als auch Abstand der Schiffe verbessern.",//3
		"Versuche jetzt, Deine Basiswaffe jetzt zu erweitern.",
		"Wähle jetzt die Erweiterungstaste!",//5
		"Mit weiteren Erweiterungen musst Du warten, bis unsere Systeme wieder bereit sind oder Du kannst Dunkle Materie verwenden.",
		"Höre auf, hier zu trödeln, und komme zu den Datenbanken!\nIch habe noch einige Schiffe für Ihre Flotte.",//7
		"Willkommen zurück, Sir!\nIch möchte zeigen, wie man Schiffe mit neuen Waffen ausrüstet ",
		"Wähle die neue Kormoran-Korvette rechts im Display.",//9
		"Verlasse Erweiterungsansicht, indem du Schiffschassisschaltfläche wählst.",//10
		"Verlasse die Waffen, indem du Schiffschassisschaltfläche wählst.",//11
		" Jetzt kannst Du Waffenschaltfläche wählen, um zu sehen, was für das ausgewählte Schiff verfügbar ist.",//12
		" Hier kannst Du sowohl neue Waffen freischalten als auch sie zu Deinen Schiffen hinzufügen.",//13
		" Verschiedene Waffen können in verschiedenen Situationen gut sein.\nDie Luftabwehrverteidigung kann Raketen abschießen, während die Basiswaffe mehr Schaden anrichtet.",
		" Willkommen zur Schlacht, Hauptmann!",//15
		"Erinnerst Du dich an Dein Kampftraining?",//16
		" Nein! Gut, das sollte kein Problem sein. Ich werde HEXE-RAUM für Dich laden.",
		"Das ist HEX-RAUM, Du kannst unsere Zerstörer sehen.\nMan kann auch die Schneckenscouts sehen.",//18
		"Du kannst Deine Schiffe ringsherum ordnen, indem Du einfach auf sie klickst und einen Bestimmungsort wählst.",//19
		"Jetzt ist Dein Zerstörer neben dem Schneckenscout. Wähle ihm als das Ziel aus.",//20
		"Ausgezeichnet!\nJetzt wähle deinen Zerstörer als den Angreifer aus.",//21
		"Jetzt bist Du bereit, den Gegner anzugreifen!\nDrücke diese große Taste, um anzugreifen.",//22
		"Jetzt ist eine der Schnecken verdunstet worden, bewege Deinen Zerstörer zum anderen Paar.",//23
		"Mit dem HEX-RAUM kannst Du den Kampf beschleunigen, indem Du vielfache Feinde sofort angreifst.",//24
		"Versuche, beide der restlichen Schneckenscouts auszuwählen.",//25
		"Wähle jetzt Deinen Zerstörer wieder als den Angreifer aus.",//26
		"Jetz bleibt noch das Angreifen!",//27
		"Gut gemacht, mit diesen Schnecken aus dem Weg sind wir ein Schritt näher dem Kriegsbeitritt!",//28
		"Die Schnecken sind außer Kraft dieses Mal. Sie werden Ihre Kräfte gruppieren müssen.",//29
		"Wähle Schiffe aus Deiner Flotte aus und stelle  sie in den HEX-RAUM",//30
		"Sei dort vorsichtig, verwende Deine Jäger, um sich vorn umzusehen.",//31
		"Es gibt noch mehr Schnecken unterwegs, versuche, sie zurück so schnell wie möglich zu stoßen.",//32
		"Wähle einen Schiffsgeschwader aus.",//33
		"Wähle einen leeren Sektor, um sich dazu zu bewegen!",//34
		"Wähle einen Sektor, um ihn zu erobern!",//35
		"Eine gute Arbeit dort Hauptmann!\nDu wirst wohl jetzt ein bisschen mehr Feuerkraft brauchen.",//36
        "Bevor Du zum Beseitigen von mehreren Schnecken gehst. Besuche die DATENBANKEN.",//37
		"Du verwendest die DATENBANKEN, um Deine Schlachtflotte zu erhöhen.\nGehe jetzt dorthin.",//38
		"Unsere Wissenschaftler habe neue Technologie entwickelt.\nBesuche die Waffenkammer, um es dir anzusehen.",//39
		"Du hast eine gute Leistung gebracht, um mehr Schiffe für Deine Flotte zu verdienen.\nBesuche die DATENBANKEN nicht sie zu sammeln.",//40
		"Deine Anstrengungen haben den Weg zum Krieg geöffnet! Aber davor muss der Wissenschaftler Dich zuerst sehen.\nBesuche die WAFFENKAMMER.",//41
		"Du kommst sehr gut in Deinen Schlachten voran, aber unsere beschränkten Mittel werden nicht ewig dauern.",//42
		" Jedes Schiff, das Du in eine Schlacht sendest, wird von tapferen Schweinen geführt, die alles für Dich riskieren.",//43
		"Da alle unsere Flottekommandanten Piloten brauchen, haben wir uns dafür entschieden, Rekruten zu teilen, die auf Deiner Fähigkeit als einem Führer gestützt sind.",//44
		"Du kannst einen Stab unten links sehen.",//45
		"Dieser Stab zeigt an, wie viele Piloten Du hast, und wie viel Du brauchst.",//46
		"Wenn Du nicht genug Piloten hast, wird das geschehen...",//47
		"Um mehr Piloten und anderen Ressourcen zu verlangen, wie auch unsere Technologieverbesserung; besuche den Heimatbasisschirm.",//48
        " Der Zugang zum  PvP war gesperrt.\nBesiege die restlichen Schnecken, um den Porkulon 2B, um Zugang zu gewinnen!",//49
		"Hier werden wir im Stande sein, andere Flotten im Krieg herauszufordern sowie auf speziellen Missionen zu gehen.",//50
		" Natürlich, mit diesen Schnecken um den Porkulon 2B wird der Krieg ausgeschlossen.",//51
		"So gehst Du voran und bringe Deine Flotte, um jene Schnecken zu zerquetschen! \n Der Krieg braucht Dich!",//52
		"Jetzt! Die Schnecken sind zurück von Porkulon 2B weit genug gestoßen worden, so kannst Du sich dem richtigen Krieg anschließen!",//53
		"Hier kannst Du entweder fortsetzen, mit den Schnecken zu kämpfen, oder Du kannst dich in den Krieg hinauswagen!",//54
		"Jene Schnecken gruppieren sich nach dem ersten Angriff.\n Ein Zerstörer geht nicht vor.",//55
		"Ich habe Dir einige zusätzliche Schiffe versorgt, damit Su sie verwendest.\nWähle diese neuen Schiffe, um sie zu Deiner Flotte hinzuzufügen.",//56
		"Ausgezeichnet, jetzt bist Du bereit, die Schneckenflotte zu zerstören.\nGehe zur MISSIONSSEITE, um weiterzugehen.",//57
		"Deine folgende Mission wird Dich in einen Asteroidengürtel nehmen, Du wirst diese neuen Jäger zu Deiner Flotte hinzufügen müssen.",//58
		"Deine Flote ist für die Schlacht bereit.\nGehe zur MISSIONSSEITE, weiterzugehen.",//59
		"Jeden Tag kannst Du mehr Schiffe für Deine Flotte verdienen, indem Du Herausforderungen gewinnst.",//60
		"Drei Siege werden diese Schiffe aufschließen.\nSammle Deine kostenlosen Karten jetzt.",//61
		"Du kannst auch Dunkle Materie verwenden, um mehr Karten zu bekommen.",//62
		"Die Vollendung einer Herausforderung mehr wird uns erlauben, in den Krieg einzugehen.\nWenn Du bereit bist, besuche die MISSIONSSEITE. "};//63
	

	/// <summary>
	/// Six entries: index 0 is string.Empty, and indexes 1 to 5 carry the particle descriptions
	/// named by the labels above them, matching the trailing //N markers. Each description is a run
	/// of "field: value" rows split by \n. The colours they list (yellow, red, green, silver, blue)
	/// follow the same order as entries 1 to 5 of resourceDescriptions, whose index 0 holds the
	/// pilots text instead of an empty slot.
	/// </summary>
	public static string[] resDescriptions = {string.Empty,
	//WepParticle
	" Farbe: Gelb\n Seltenheit: Häufig \nGiftigkeit: Keine\nQuelle: Lava pits\nVerwendet für Laser und fortgeschrittene Schiffe.",//1
	//ShieldParticle
	"Farbe: Rot\nSeltenheit: Ungewöhnlich\nGiftigkeit: Keine\nIntressante Tatsache: Keine\n Macht super starke Legierung für größere Schiffe.",//2
	//RailParticle
	"Farbe: Grün\nSeltenheit: Selten\nTGiftigkeit: Hoch\nAndere Verwendung: Zombie-Farbe\nAusgezeichnet für atomgetriebene Waffen.",//3
	//TurretParticle
	"Farbe: Silber\nSeltenheit: Hoch\nErstaunlich starkes Material für fortgeschrittene Schiffe erforderlich.",//4
	//PlasmaParticle
	"Farbe: Blau\nSeltenheit: Sagenhaft\nVerwendung: Irgendetwas wirklich Starkes wirklich."};
	
	
	
	/// <summary>
	/// Forty-six entries: index 0 is an unlabelled string.Empty, and each later entry has its name
	/// label on the line above. Because of that leading slot, each trailing //N marker is one lower
	/// than the real index: the Rocket entry marked //1 is wepDescriptions[2], Trojan marked //10
	/// is [11], and RangeDamageStat marked //44 is [45]. Eight labelled entries (Bullet, Missile,
	/// BigMissile, Torpedo, CoilO, AA2, LaserNoAmmo, TwinRail) are empty strings, so reading them
	/// yields no text rather than an error. From ShieldsEffect onward the entries describe ship
	/// effects and stats rather than weapons.
	/// </summary>
	public static string[] wepDescriptions = {string.Empty,
	//Bullet
		string.Empty,
	//Rocket
		"Schaden: Niedrig\nSchussweite: Niedrig\nFeuergeschwindigkeit: Hoch\nMantel: Vollmantelgeschoss\nEinfache Waffen für frühere Schiffe.",//1
	//BigRocket
		"Schaden: Niedrig\nSchussweite: Niedrig\nFeuergeschwindigkeit: Hoch\nMantel: Vollmantelgeschoss \nAusgezeichnet für den Abschuss der Jäger.",//2
	//Gatling
		"Schaden: Medium\nSchussweite: Niedrig\nFeuergeschwindigkeit: Hoch\nBarrel: 6\nReißt kleine Schiffe leicht.",//3
	//Laser
		"Schaden: Niedrig\nSchussweite: Extrem\nSchüsse: 1\nStörung: Hoch\nEin Flakturm kann nur abgehalten werden.",//4
	//Aa
		"Schaden: Niedrig\nSchussweite: Extrem\nSchüsse: 4\nStörung: Extrem\nBaue diese an Deine Korvetten ein.",//5
	//SlowAa
		"Schaden: Medium\nSchussweite: Extrem\nSchüsse 10\nAbschüsse: Bomber\nVerwandelt Kreuzer in Raketenplattformen.",//6
	//Coil
		"Schaden: Medium\nSchussweite: Medium\nFeuergeschwindigkeit: Niedrig\nBarrel: 1, sehr groß\nVernichtet kleine Schiffe mit einzigen Schuss.",//7
	//Missile
		string.Empty,
	//BigMissile
		string.Empty,
	//Trojan
		"Schaden: Medium\nSchussweite: Medium\nFeuergeschwindigkeit: Medium\nMagnetfeld: Purpur\nFortgeschrittene Erweiterung über unsere alte Technologie.",//10
	//Torpedo
		string.Empty,
	//Lance
		"Schaden: Medium\nSchussweite: Lang\nFeuergeschwindigkeit: Niedrig\nSchlimmste Angst: Shilder\nSchießt Ziele von der Ferne nieder.",//12
	//Nuke
		"Schaden: Hoch\nSchussweite: Kernschussweite\nSchüsse: 1\nBietet: Heimzahlung\nGibt den Kämpfern dieses Extraschlag.",//13
	//DamageAA
		"Schaden: Hoch\nSchussweite: Extrem\nSchüsse: 10\nGibt hinzugefügte lange Schussweite-Unterstützung gegen schwärmende Kämpfer.",//14
	//DamageSlowAA
		"Schaden: Medium\nSchussweite: Extrem\nSchüsse 4\nHauptbenutzer: Griefer\nJetzt widerstandsfähiger und lästiger.",//15
	//CoilO
		string.Empty,
	//Laser2
		"Schaden: Hoch\nSchussweite: Lang\nFeuergeschwindigkeit: Konstant\nPenetration: Hoch\nZermürbe feindliche Schilder.",//17
	//Laser3
		"Schaden: Hoch\nSchussweite: Lang\nFeuergeschwindigkeit: Konstant\nSchüsse auf: Alles\nKeine Drehung erforderlich.",//18
	//Laser5
		"Schaden: Hoch\nSchussweite: Lang\nFeuergeschwindigkeit: Konstant\nFantastisch stark: Ja\nJetzt können wir schwere Schiffe aus Ferne abschießen.",//19
	//Laser10
		"Schaden: Extrem\nSchussweite: Hoch\nSchüsse: 1\nFantastisch stark: Ja\nEntfernt Zerstörer leicht.",//20
	//Laser2x
		"Schaden: Extrem\nSchussweite: Hoch\nSchüsse: 2\nDient wenn Du wirklich dieses Großkampfschiff vernichten musst.",//21
	//LaserRepeater
		"Schaden: Hoch\nSchussweite: Niedrig\nFeuergeschwindigkeit: Niedrig\nSpur: Helix\nMacht die Zerstörer wieder gefährlich.",//22
	//LaserBuff
		"Schaden: Hoch\nSchussweite: Niedrig\nFeuergeschwindigkeit: Niedrig\nSpur: Helix\nJetzt mit 180 Grad Feuerbogen.",//23
	//GatlingO
		"Schaden: Hoch\nSchussweite: Medium\nFeuergeschwindigkeit: Gut\nZielen: langsam und groß\n Kraftvolles Antigroßkampfschiff.",//24
	//AA2
		string.Empty,
	//railrepeater
		"Schaden: Hoch\nSchussweite: Niedrig\nFeuergeschwindigkeit: Medium\nMiniaturisiert um auf Jäger zu passen!",//26
	//tplasmacannon
		"Schaden: Extrem\nSchussweite: Medium\nFeuergeschwindigkeit: Niedrig\nEnergie: Reines Grün\nMöglich kraftvoller als ein Torpedo.",//27
	//plasmacannon
		"Schaden: Extrem\nSchussweite: Medium\nFeuergeschwindigkeit: Niedrig\nJedes schwere Schiff in der Nähe davon wird schnell vernichtet werden. Wenn Schilder nicht im Spiel sind.",//28
	//ion
		"Schaden: Massiv\nSchussweite: Lang\nExplosion: Groß\nSchilder: Werden fallen\nErstickungstod.",//29
	//LaserNoAmmo
		string.Empty,
	//acurtlte
		"Schaden: Hoch\nSchussweite: Medium\nGlänzt: Viel\nUÄußerste Turmwaffe, um kleinere Kräfte wegzunehmen.",//31
	//TwinRail
		string.Empty,
	//Nuke2x
		"Schaden: Irrsinnig\nSchussweite: Lang\nSchüsse: 4\nJetzt werden mindestens 4 Dinge einen Atomtod erleiden.",//33
	//Nuke2
		" Schaden: Irrsinnig\nSchussweite: Lang\nSchüsse:: 1\nZielfliegender explosiver Tod von jedem?",//34
	//ShieldsEffect
		" Gibt einem massiven Auftrieb den Schiffsschildern. Die Versorgung viel erforderlicher Verteidigung gegen Laser.",//35
	//MoveStat
		" Lässt Deine Schiffe nach ihren Zielen mit extra großen Motoren suchen.",//36
	//WeaponRangeStat
		" Vergrößert die Schussweite aller Deiner Waffen.",//37
	//EvasionStat
		" Lässt eingehende Raketen und Torpedos den größten Teil der Zeit verfehlen.",//38
	//Protect1
		" Vergrößert die rohe Rüstung eines Schiffs.",//39
	//Protect2
		" Massiv verstärkte Abschirmung gegen Energiewaffen.",//40
	//fighterCarrier
		" Jäger verlieren keine Gesundheit nach einem Kampf mit diesem eingeschlossenen Schiff.",//41
	//fighterCarrier2
		" Macht alle zusätzlichen Schiffe preiswerter, wenn dieses Schiff im Spiel ist.",//42
	//Slave
		" Repariert Schaden nach jedem Kampf.",//43
	//RangeDamageStat
		" Verbessert die Kampfkraft aller Schiffe in der Schlacht."};//44
	

	/// <summary>
	/// Sixteen chassis descriptions, each with //1 to //16 on the line above, so the one labelled
	/// //N is chaDescriptions[N-1]; unlike resDescriptions and wepDescriptions there is no empty
	/// slot at index 0. Rows inside a description are separated by \n, mostly "stat: value" pairs
	/// followed by a closing flavour line.
	/// </summary>
	public static string[] chaDescriptions = {
	//1
	"Rüstung: Niedrig\nWaffen: Einfache Kanonen\nMobilität: Gut\nEinfachheit: Komplett\nGrundlegendes Arbeitspferd Ihrer Flotte.",
	//2
	"Rüstung: Medium\nWaffen: Einfache Kanonen\nMobilität: Gut\nPlan: Angriff\nFest genug, um den Kanonen zu widerstehen.",
	//3
	"Rüstung: Niedrig\nWaffen: Türme\nMobilität: Gut\nDiät: Kampfschiff\nEin wirksames Kampfverteidigungsschiff.",
	//4
	"Rüstung: Medium\nWaffen: Türme\nMobilität: Gut\nBenutzer: Anpassbar\nGroßartiges vielseitiges kleines Schiff.",
	//5
	"Rüstung: Keine\nWaffen: Jede schwere\nMobilität: Unglaublich\nGeschwindigkeit: Unvergleichlich\nUmschwärme große Ziele mit diesen.",
	//6
	"Evasion: Gut\nMobilität: Gut\nFantastisch stark: Sehr\nErfahren genug, um eingehendem Feuer auszuweichen.",
	//7
	"Evasion: Wahnsinnig\nMobilität: Großartig\nAusweichend als Jäger, der noch mit Waffen geladen ist.",
	//8
	"Rüstung: Medium\nWaffen: schwere Kanonen\nMobilität: Medium\nDesign: Ziegel\nVerletzbar für Jäger.",
	//9
	"Rüstung: Medium\nWaffen: Türme\nMobilität: Medium\nBefürchtung: Keine\nGroßartiges vielseitiges Schiff.",
	//10
	"Rüstung: Hoch\nWaffen: schwere Kanonen\nMobilität: Niedrig\nZähes schweres Kampfschiff, großartig beim Angreifen größerer Schiffe.",
	//11
	"Waffen: Große Bomben\nMobilität: Ok\nVision: Getunnelt\nDie ultimative Antikreuzerwaffe.",
	//12
	"Waffen: Bomben\nMobilität: OK\nVerteidigung: Türme\nMit einer größeren Tragkraft wird von diesem Schiff gefürchtet.",
	//13
	"Rüstung: Hoch\nWaffen: Schwere Türme\nMobilität: Niedrig\nGröße: Massiv\nBekannt als Verteidiger der ganzen Flotte..",
	//14
	"Rüstung: Wahnsinnig\nWaffen: Alle davon\nBekannt als Verteiliger der ganzen Kreuzerflotte!",
	//15
	"Rüstung: Medium\nWaffen: Jäger\nFunktion: Unterstützung\nHalte diese Schiffe in der Abwehrreihe.",
	//16
	"Rüstung: Hoch\nWaffen: Abfangjäger\nDas gefährlichste Schiff, das existiert."};
	
	
	
	/// <summary>
	/// Twelve one-line effect tags at indexes 0 to 11, as marked. Entries 0 to 10 begin with "+"
	/// for a benefit, while entry 11 begins with "-" and describes a penalty, so the sign is
	/// carried by the text itself and not by any separate field.
	/// </summary>
	public static string[] boosts = {"+ Schießt die Raketen nieder",//0
	"+ Verteidigung vs Energiewaffen",//1
	"+ Geschwindigkeit und Beweglichkeit",//2
	"+ Waffenreichweite",//3
	"+ Raketenevasion",//4
	"+ Rüstung-Level",//5
	"+ Verteidigung vs Plasmawaffen",//6
	"+ Nach der Schlacht Jägerersatz",//7
	"+ Preiswerter Flotteneinsatz",//8
	"+ Schadenreduzierung",//9
	"+ Flotten breite Kampfverstärkung",//10
	"- Erhält Schaden, indem ihm die Munition ausgeht "};//11

	
	
	/// <summary>
	/// Eleven options-panel strings at indexes 0 to 10. Entries 6, 7 and 8 describe three
	/// account-save states in rising order: nothing saved, username only, then username and
	/// password. Entries 7 and 8 contain a \n, so each fact sits on its own row.
	/// </summary>
	public static string[] options = {"Spieloption",//0
	"Anwendungsklang",//1
	"Eingeloggt als",//2
	"AUSLOGGEN ",//3
	"Kontospeicher",//4
	"Facebook authentifiziert.",//5
	"Benutzername nicht gespeichert.",//6
	"Benutzername gespeichert.\nPasswort nicht gespeichert.",//7
	"Benutzername gespeichert.\nPasswort gespeichert.",//8
	"Du kannst diesen Status der Kontoinformationen am Anmeldefenster ändern.",//9
	"Beenden"};//10
	
	
	
	/// <summary>
	/// Fifteen shop labels at indexes 0 to 14. Entries 1 and 2 are single words padded with a space
	/// on each side, and entries 3 and 4 read as the ends of sentences; that padding is part of the
	/// stored value.
	/// </summary>
	public static string[] shopWords = {"Wähle was Du brauchst",//0
	" Bedarf ",//1
	" Bedürfnisse ",//2
	"Mehr Kredit.",//3
	"mehr Dunkle Materie.",//4
	"Lade verfügbare Produkte.",//5
	"Austausch",//6
	"Wechselkurs",//7
	"Beenden",//8
	"KOSTENLOSE DUNKLE MATERIE",//9
	"Verstärkung",//10
	"Jetzt austauschen",//11
	"Laden",//12
	"Zurück",//13
	"Gekauft"};//14
	
	
	
	/// <summary>
	/// Six resource names at indexes 0 to 5, in the same order as resourceDescriptions, so
	/// resourceNames[3] and resourceDescriptions[3] both refer to the green radioactive mineral.
	/// The comma after the last entry is allowed by C# array initializers and adds no seventh
	/// element.
	/// </summary>
	public static string[] resourceNames = {"Piloten",//0
	"Glaukos",//1
	"Duranite",//2
	"Madioactus",//3
	"Superlite",//4
	"Purite",};//5

	
	public static string getStarterPack = "Hole Dein Starterpacket!";//0

	/// <summary>
	/// States that the offer ends at level 10, the same level that doubleDarkMatter names, so
	/// changing the level in one string leaves the other quoting the old number.
	/// </summary>
	public static string offerExpires = "Angebot läuft auf Level 10 ab!";//0
	
	/// <summary>
	/// Thirteen progress strings. The //N markers stop at 8, but the four unmarked promotional
	/// lines continue the array as indexes 9 to 12. Entry 7 ends in "Level " with a trailing space
	/// and entry 8 starts with \n, so they read as labels placed before values, with the war rating
	/// on a row below the level.
	/// </summary>
	public static string[] gameProgress = {"Schalte Prozentpunkte frei",//0
	"Waffen",//1
	"Schiffe",//2
	"Erweiterungen",//3
	"Datenbank-Prozentsatz",//4
	"Schiffkarten",//5
	"Datenbanken",//6
	"Mein Fortschritt:\n\nLevel ",//7
	"\nKriegsbewertung ",//8
	"limitiertes Angebot – Gewinne doppelte Dunkle Materie mit jedem Kauf!",
	"Gewinne Extrakredit and XP jeden Tag!",
	"Gewinne Extrakredit jeden Tag!",
	"Gewinne kostenlose XP jeden Tag!"};
	
	

	/// <summary>
	/// Six welcome-dialog strings. Entries 1 to 4 are sentence fragments rather than whole
	/// sentences. Entries 2, 3 and 4 begin with a space, so each can follow other text directly
	/// without a word running into it.
	/// </summary>
	public static string[] welcomeText = {"Willkommen zurück!",//0
	"Ich werde",//1
	" Kredite",//2
	" während Deiner Kriegspause sammeln. Komme jeden Tag zurück, um mehr Kredit zu holen!",//3
	" die Kredite sind wegen Deiner ausgezeichneten Leistung im Krieg!",//4
	"Danke!"};//5
	
	
	
	/// <summary>
	/// Thirteen battle-result strings. Entries 0 and 1 are the win and loss lines against an
	/// opponent, 2 and 3 fleet victory and mission failure, and 4 is the retry hint after a failed
	/// mission. Entries 6 to 11 end in ": ", so each reads as a label for a value such as a
	/// payment, an XP amount or a weapon name.
	/// </summary>
	public static string[] battleOutcomes = {"DU HAST SIE BESIEGT",//0
	"DU HAST DAGEGEN VERLOREN",//1
	"DEINE FLOTTE WAR SIEGREICH",//2
	"MISSION GESCHEITERT",//3
	" Versuche  verschiedene Flottekonfiguration, um den Auftrag zu erfüllen.",//4
	"DEINE FLOTTE IST ELIMINIERT WORDEN",//5
	"MISSIONSBEZAHLUNG: ",//6
	"BARGELD ENTWENDET: ",//7
	"XP GEWONNEN: ",//8
	"Spitzenwaffe: ",//9
	"Bestes Chassis: ",//10
	"Schaden: ",//11
	"Mehrere Missionen sind verfügbar!"};//12
	

	/// <summary>
	/// Four connection errors. Entries 0 and 1 cover a failed and a lost server link. Entries 2 and
	/// 3 both report an outdated version: one tells the player to update from the app store, the
	/// other to refresh the browser cache.
	/// </summary>
	public static string[] connectIssues = {"Kann nicht mit Server kommunizieren!",//0
	" Verbindung mit Server verloren!",//1
	"Die Version ist veraltet, aktualisiere bitte in dem App-Laden!",//2
	"Die Version ist veraltet, erfrische  bitte Dein Browsercache."};//3
	
	
	
	public static string doubleDarkMatter = " Verdoppele Dunkle Materie mit dem Kauf vor dem Level 10!";
	
	/// <summary>
	/// Two restock captions: entry 0 for a plain refill and entry 1 for a full one.
	/// </summary>
	public static string[] restock = {"Auffüllen",//0
	"Volles Auffüllen"};//1
	
	/// <summary>
	/// Twenty time phrases. Entries 0 and 1 are connectors with a leading space, and 2 is a
	/// shortage message. Entry 3 is about eight hours, and 4 to 13 are durations rising from under
	/// five minutes to seven hours. Entries 14 to 19 are relative past times running from days ago
	/// down to just now. Trailing spaces on several entries are part of the value.
	/// </summary>
	public static string[] timeStrings = {" bis zu",
	" zu max.",
	"Brauche mehr Ressourcen",
	"~8 Stunden",
	"unter 5 Minuten",
	"10 Minutesn",
	"30 Minuten",
	"1 Stunde",
	"2 Stunden",
	"3 Stunden ",
	"4 Stunden ",
	"5 Stunden ",
	"6 Stunden ",
	"7 Stunden ",
	" vor Tagen.", //14
	"gestern.",
	"vor Stunden.",
	"vor 1 Stunde.",
	" vor Minuten.",
	"gerade jetzt "};
	
	
	
	/// <summary>
	/// Thirty news-feed phrases at indexes 0 to 29. Many are fragments: 7, 10, 17, 22, 25 and 28
	/// begin with a space and read as continuations of the entry before them, for example 6 "Du
	/// hast überfallen" followed by 7 " und entwendet". Entries 12, 14, 16 and 19 hold a literal
	/// "..." in mid-sentence.
	/// </summary>
	public static string[] newsText = {"überfiel Dein System und entwendete",//0
	"Du bist überfallen und verloren",//1
	"besiegte Dich in einer Herauforderung und gewann ",//2
	"Du bist besiegt und verloren ",//3
	"Feige geflohen, als dein System überfallen wurde.",//4 
    "Du hast Dich gegen den Angriff verteiligt.",//5 siegreich mit defend
	"Du hast überfallen",//6 Erfolgreich gestohlen
	" und entwendet",//7
	"Du hast den anderen Spieler bestehlend überfallen",//8
	"Du hast herausgefordert",//9
	" und gewonnen ",//10
	"Du gewannst die Herausforderung siegend",//11
	"Du hast in Deinem Angriff auf ... gescheitert",//12
	"Du hast in einem Anfriff gescheitert.",//13
	"Du hast in Deinem Angriff auf ... aufgegeben",//14
	"Du hast Dich von einem Überfall zurückgezogen.",//15
	"Du warst von ... eingestellt",//16
	" und hast verdient",//17
	"Du warst mit Einkommen eingestellt",//18
	"Du warst von ... entlassen",//19
	"Du warst entlassen.",//20
	"Du hast eingestellt",//21
	" für ",//22
	"Du hast mit Einkommen eingestellt",//23
	"Du hast erworben",//24
	" erholend",//25
	"Du hast Söldnereinkommen erworben",//26
	"Dein Söldner",//27
	" war von Dir abgeworben",//28
	"Dein Söldner war unterstützend abgeworben"};//29
	
	
	
	/// <summary>
	/// Ten purchase strings in two blocks: names at indexes 0 to 4 and descriptions at 5 to 9. Each
	/// description sits five places after its name, so "Keine Werbung" at 3 is explained by entry
	/// 8, and "VIP" at 4 by entry 9.
	/// </summary>
	public static string[] purchaseNames = {"Tagesverstärkung des Kredits",//0
	"Tagesgewinn von XP",//1
	"Verstärkung der Ausrüstungserweiterung",//2
	"Keine Werbung",//3
	"VIP",//4
	"Verdoppelt die erhaltene Kredite jeden Tag.",//5
	"Gibt Bonus XP jeden Tag.",//6
	" Hälfte der Zeit wird für Erweiterungen gebraucht.",//7
	"Entferne alle Werbung aus dem App.",//8
	"Ressourcen  sind nicht verbraucht worden auch nicht alle obengenannten!"};//9

	
	
	/// <summary>
	/// Eighteen intro-dialog strings. Entry 0 is the ship header and 1 a continue caption. From 2
	/// onward, even indexes are briefing lines and the odd index after each is the short reply to
	/// it, so 4, the infestation report, pairs with 5, and the final reply at 17 closes the dialog.
	/// </summary>
	public static string[] introText = {"RAUMSCHIFF: Sonnenseite\n KLASSE DER ALBATROS-TRANSPORTER ",//0
	"Fortsetzen",//1
	" Willkommen Kommandant zum Deinen ersten Einsatz!",//2
	"Willkommen",//3
	" Wir haben einen Schneckenbefall um den Porkulon 2B.",//4
	"Nicht doch Porkulon 2B!",//5
	"Doch, Porkulon 2B.\nWir können nicht zum ruhmvollen galaktischen Krieg mit diesen Schnecken hier weitermachen.",//6
	"Das ist schrecklich",//7
	" Dieser Schneckenscout wurde kürzlich in der Nähe von Porkulon 2B entdeckt.\nSchnecken reisen nie allein durch.",//8
	"Tatsächlich, Sir",//9
	" Unsere Wissenschaftlerprognose schätzt ein, dass genau 71 Schneckenschiffe hier sein werden.",//10
	"Klänge fehlerlos",//11
	" Nimm  einen Zerstörer und schließe Dich dem Hauptmann Twilly im H-Raum auf.",//12
	"Sie sehen kraftvoll aus",//13
	" Du musst das Gebiet von Schnecken freimachen, um unseren Weg zur Kriegszone wiederzueröffnen.",//14
	"Sicher Sir",//15
	"Sei in diesem Einsatz gut, und ich sorge dafür, dass Du Deine eigene Flotte für den Krieg bekommst!",//16
	"In die Schlacht!"};//17
	
	
	
	/// <summary>
	/// Five resource-tutorial steps at indexes 0 to 4, ordered as the tutorial text reads:
	/// describe, upgrade, try it, credit needed, refill over time or with dark matter.
	/// </summary>
	public static string[] resourceTutorial = {" Hier siehst Du Beschreibungen jeder Resssourcen, über die Du verfügst.",//0
	"Ressourcen können erweitert werden und die Menge durch das ruhige Auswählen der Taste-Erweiterung vergrößert!",//1
	"Warum versucht das nicht?", //2
	"Weitere Erweiterungen erfordern genug Kredit.",//3
	"Ressourcen werden mit der Zeit wieder aufgefüllt, aber Du kannst das immer beschleunigen, indem Du eine kleine Dunkle Materie verwendest."};//4
	
	
	
	/// <summary>
	/// Entry 0 begins with a space, so it reads as the rest of a sentence that starts with other
	/// text.
	/// </summary>
	public static string[] retaliateString = {" griff Dich an. Greife jetzt an, um zu entwenden",
	"Vergeltung!\n1"};//1
	
	
	/// <summary>
	/// Six player-stat labels at indexes 0 to 5. Entry 1 carries two leading spaces, which are part
	/// of the value.
	/// </summary>
	public static string[] playerStats = {"Name",//0
	"  Bargeld pro Tag",//1
	"Level",//2
	"Ehre in der Schlacht",//3
	"Kriegpunkte",//4
	"Wert"};//5
	
	
	
	/// <summary>
	/// Six long descriptions. Index 0, which has no label, covers pilots, and 1 to 5 follow the
	/// labels above them, giving the same order as resourceNames. All six begin with a space.
	/// </summary>
	public static string[] resourceDescriptions = {" Die mittlere Lebenserwartung eines Pilots ist kurz. Sehr. Kurz. Zum Glück sind dort unzählige neue Rekruten, die zu jeder Zeit von der Heimatwelt kommen.",
	//1 Glaucolite
	" Diese glühenden Kristalle sind magnetisch, leitend, gelb und glänzend. Alle Faktoren, die notwendig sind, um kühl aussehende Waffen zu bauen, um auf unseren Schiffen zu passen.",
	//2 Duranite
	" Normalerweise ein bröckeliger roter Felsen, füge nur ein bisschen Stahl, Kohlenstoff-Fasern hinzu und möge, ein wirklich festes Material für größere Schiffe und größere Kanonen zu machen.",
	//3 Madioactus
	" Als Wissenschaftler dieses glühende grüne radioaktive Mineral gefunden haben, haben sie gewusst, dass es gut in Nachtklubs aussehen würde. Es arbeitet auch gut in Atombomben.",
	//4 Superlite
	" Der Name sagt alles, dieses Material ist vollkommen für das Konstruieren stillen Schiffe funktionsfähig, die schnell durch die Schlacht und Asteroiden mit nur geringen Rissen fliegen.",
	//5 Purite
	" Wenn Glaukos und Madioactus ein Kind hätten, und es malen würden, blau glitzernd, dann würde das es sein. Nützlich für alles, gerade ein tad hart, um zu finde."};
	
	
	
	/// <summary>
	/// Twelve fleet-deployment messages. Entries 3, 4 and 5 end in "bereit in", and 6 ends in "voll
	/// in ", so each reads as text followed by a remaining time; the \n in 3 to 5 puts that time on
	/// a second row. Entries 8 to 11 are short captions, with 8 and 9 the same word in mixed and
	/// upper case.
	/// </summary>
	public static string[] fleetResources = {" Zur Feldflotte erforderliche Ressourcen!",//0
	" Zur Feldflotte erforderliche Erweiterung!",//1
	" Flotte verwendet zu viele Ressourcen auf dem Feld!",//2
	" Erweitere oder fülle zur Feldflotte auf!\nRessource bereit in",//3
	" Fülle zur Feldflotte auf!\nResssource bereit in",//4
	"Erweiterung der Vergrößerung der Lagerversorgung!\nResssource bereit in",//5
	"Resssource voll in ",//6
	"Erweiterung der Vergrößerung der Lagerversorgung!",//7
	"Erweiterung",//8
	"ERWEITERUNG",//9
	"Nachfüllen",//10
	"Auffüllen"};//11
	
	
	
	public static string yourWarFleet = "DEINE KRIEGSFLOTTE";
	
	
	/// <summary>
	/// Three pieces that read as one label: "Flottengröße", then \n and "Level " before a level
	/// number, then " erforderlich" after it.
	/// </summary>
	public static string[] fleetSize = {"Flottengröße",//0
	"\nLevel ",//1
	" erforderlich"};//2
	
	
	
	/// <summary>
	/// Four home-screen tab titles at indexes 0 to 3. Entry 3 has a leading space that the others
	/// lack.
	/// </summary>
	public static string[] homeTitles = {"RESSOURCEN",//0
	"SÖLDNER",//1
	"RANGLISTE",//2
	" SOZIAL"};//3
	
	
	
	/// <summary>
	/// Fifteen mercenary-screen strings. The //10 marker stands on its own line after the long
	/// unlock text, which is entry 10, and that text states the level-8 unlock. Entries 4 and 5 are
	/// suffixes for hours and minutes, and 6 is a one-letter suffix. Entry 14 holds four paragraphs
	/// separated by blank lines (\n\n), each starting with "-".
	/// </summary>
	public static string[] mercText = {"Eingestellt für",//0
	"Vorbereitungskosten",//1
	"Vorbereiten: ",//2
	"Bereit!",//3
	" Stunden",//4
	" Minuten",//5
	"s",//6
	"FEUER",//7
	"Bereite Dich jetzt vor",//8
	"Vorbereitung",//9
	" Schalte Söldner auf Level 8 frei! \n\nSöldner sind Schiffe, die von anderen Spielern eingestellt sind, die an Deinen Kämpfen teilnehmen können, um weiter die Macht Deiner Kriegsflotte zu vergrößern.",
	//10
	" Finde neue Söldner ",//11
	"Einstellung",//12
	"Einstellungskosten ",//13
	"-Du kannst Söldner einstellen, um Dir in Herausforderungen hinauszuhelfen, ohne zusätzlich Ressourcen zu verwenden.\n\n-Deine Söldner werden auch gehindert, Dich anzugreifen.\n\n-Wenn andere Spieler wieder Deine Söldner einstellen werden, kannst Du ein bisschen profitieren.\n\n-Söldner können einmal alle 24 Stunden verwendet werden, bis Du einen Bonus bezahlst."};//14

	
	
	/// <summary>
	/// Twenty-nine databank strings at indexes 0 to 28; entries 7 and 10 carry no marker. From 12
	/// to 21 they come in pairs: an even index ending in \n acts as a heading, and the odd index
	/// after it names the pack, for example 16 "Erhalte Level 20+ Karten\n" with 17 "Fünf Level 20+
	/// Karten". Entries 12 and 14 are identical, so only their index tells them apart.
	/// </summary>
	public static string[] dataBanksText = {"DATENBANKEN",//0
	" Vielen Dank für das Spielen der Star Pigs. \nWürdest du uns gern unterstützen, indem Du den App nachprüfst? Das wird uns helfen, mehr Aktualisierungen in der Zukunft zu liefern.",//1
	"Bewerte jetzt!",//2
	"Ein anderes Mal",//3
	"Bitte frage nicht",//4
	"Wähle die Karte zur Erweiterung!",//5
	"Erweitere Dein ",//6
	"Jetzt die Karte!",
	"Erweitere Datenbanken",//8
	"Datenbankenraum", //9
	"Lösche die Karten",
	"Erweitere die Karten!",//11
	"Erhalte extra Karten\n",//12
	"Exklusive Starterpackung",//13
	"Erhalte extra Karten\n",//14
	"Fünf extra Karten",//15
	"Erhalte Level 20+ Karten\n",//16
	"Fünf Level 20+ Karten",//17
	"Erhalte Level 30+ Karten\n",//18
	"Fünf Level 30+ Karten",//19
	"Erhalte Level 40+ Karten\n",//20
	"Fünf Level 40+ Karten",//21
	"Du hast neue Karten erhalten!",//22
	"Seltene Bonuskartenauch verfügbar!",//23
	"Erhalte Bonus\n1",//24
	"Bonuskarten",//25
	"Ignoriere Bonus",//26
	"Fortsetzen",//27
	"Raum verwendet: "};//28
	

	
	/// <summary>
	/// Thirty-two battle-screen strings at indexes 0 to 31. Entries 18 and 19 read as the parts
	/// before and after a name: "Tut mir leid " ends with a space, and " ist nicht verfügbar…"
	/// begins with one. Entries 4 and 26 are both "XP: ". Many labels end in ": " or a space that
	/// is kept in the value.
	/// </summary>
	public static string[] battleCore = {"KRIEGSZIEL",//0
	"Meine Stufe: ",//1
	"Level ",//2
	"Punkte ",//3
	"XP: ",//4
	"Kein Bargeld!",//5
	"In die Schlacht!",//6
	"Entwende: ",//7
	"Aktive Schlachten",//8
	"Ressource erforderlich in der Schlacht!",//9
	"Drehzahl",//10
	"Aktivität:",//11
	"SCHLACHT!",//12
	"KLAR",//13
	"SICHT",//14
	"Siegreich",//15
	"Besiegt",//16
	"Wähle einen Gegner aus",//17
	"Tut mir leid ",//18
	" ist nicht verfügbar, zum jetzigen Zeitpunkt zu kämpfen.",//19
	"Gebe den Namen hier ein",//20
	"Daten laden...",//21
	"Erhalte Schlachtslots!",//22
	"Erhalte jetzt!",//23
	"Schlachtslot",//24
	"Kann gewinnen: ",//25
	"XP: ",//26
	"Einzigartige Karten: Sagenhaft",//27
	"Gebe die Mission ein",//28
	"Erwidere die Mission",//29
	"Gewonnen: ",//30
	"Verloren: "};//31
	
	
	/// <summary>
	/// Twenty-eight arena strings. Entries 0 to 2 are turn-rule hints. Entries 4 to 8 are condition
	/// labels running from armoured down to critical, each ending in a space. Entries 20 and 22 are
	/// identical, and 14 and 15 both label range, so each pair is told apart only by index.
	/// </summary>
	public static string[] arenaText = {" Nachdem Du den Zug machst, wird die feindliche Flotte im Stande sein, zurück anzugreifen.",
	" Jetzt kann der Feind seine eigenen Karten in seiner Runde legen.",
	" Deine Runde wird enden, wenn Du Energie am Karten Legen oder Angriff verlierst.",
	"Angriff absagen", //3
	"Gepanzert ", //4
	"Verwndet ", //5
	"Beschädigt ", //6
	"Verletzt ", //7
	"Kritisch ", //8
	"HEX-RAUM Betretung ", //9
	"Auf Gegner warten", //10
	"Aufgegebene Schlacht", //11
	"Flottenkommando ", //12
	"Vor", //13
	"Schussweite: ", //14
	"Range: ", //15
	"Nächst", //16
	"Söldner", //17
	"Zurück zum Deck", //18
	"Auf Bestätigung warten", //19
	"Beende die Runde", //20
	"Taktischer Rückzug ", //21
	"Beende die Runde", //22
	"Wähle die Karte oder den Hex", //23
	"Wähle den Hex", //24
	"Wähle die Destination", //25
	"Wähle Zusatzschiff", //26 
	"Kampf anfangen!"};//27
	
	
	
	/// <summary>
	/// Sixteen name strings at indexes 0 to 15, the same count as chaDescriptions. Underscores are
	/// stored as literal characters.
	/// </summary>
	public static string[] cNames = {"Oculus",//0
	"Gimba",
	"Raff",//2
	"Floppy",
	"Danding",//4
	"Obabebibub",
	"Crunch",//6
	"Snarl",
	"Hauptmann _Oink",//8
	"Banban",
	"Loocoo",//10
	"Felax",
	"Grim_Jaw",//12
	"Laika",
	"Brian",//14
	"Crucius"};

	
	
	/// <summary>
	/// Sixteen faction names at indexes 0 to 15. Entries 1 and 14 hold the same text, so a search
	/// by text such as Array.IndexOf returns 1 and never reaches 14.
	/// </summary>
	public static string[] eNames = {"Unsterbliche Wächter",//0
	"Savanna Allianz",
	"Hündchengünstlinge zu den Oberherren",//2
	"Hasenpirate",
	"Östlicher Rand",//4
	"Diener des Thots",
	"Bedrohung aus dem Trias",//6
	"Aldebaran Einzigartigkeit",
	"Föderation der Mastschweine",//8
	"Kleptokratische Sapian Republik der Wahrheit und Ordnung für alle Menschen",
	"Unteilbare Anarchie",//10
	"Oberherr der Katzen",
	"Nördliche Kriegsherren",//12
	"Weite Reichweiten",
	"Savanna Allianz",//14
	"Accipiter Meister"};//15

	
	/// <summary>
	/// Standalone account messages read by name. ofThe holds "Von" with no trailing space, while
	/// OF_THE, declared further down, holds "Von " with one.
	/// </summary>
	public static string chooseName = "Bitte den Namen für Dein Konto wählen.";
	public static string passDontMatch = "Passwort stimmt nicht überein!";
	public static string ofThe = "Von";
	

	/// <summary>
	/// Nine in-challenge tips at indexes 0 to 8. Entries 0 to 2 repeat, with small wording
	/// differences, the opening tips of arenaBeforeArena and arenaBeforeChallenge. Each array keeps
	/// its own copy, so editing one leaves the others as they were.
	/// </summary>
	public static string[] arenaInArena = {"Jeder Teilnehmer kann eine große Kreditbelohnung am Ende der Herausforderung bekommen.",//0
	"In der Teilnahme gibt es eine große XP-Belohnung, wenn die Herausforderung endet.",//1
	"-Die siegende Allianz wird Zugang zum kraftvollen Erweiterungszeichen bekommen, um ihre Flotten noch besser zu machen!",//2
	"Falls Deine Flotte schwer beschädigt ist, ziehe einen Austausch mit einer neuen in Betracht",//3
	"Keine Ressourcen sind erforderlich, um in dieser Herausforderung teilzunehmen. Aber Du sollst deine Flotte instand halten.",//4
	"Du kannst immer aus der Schlacht fliehen, falls die Sachen einen schlechten Verlauf nehmen.",//5
	"Sogar verlorene Schlacht kann uns in den Kriegsanstrengungen helfen.",//6
	"Lass deine Freunde in Reparierung Deiner Flotte zu helfen, falls sie beschädigt ist.",//7
	"Führe Kämpfe für Deine Allianz, um den Sieg zu sichern."};//8
	
	
	
	/// <summary>
	/// Seven pre-arena tips at indexes 0 to 6. The first three share their wording with
	/// arenaInArena and with entries 1 to 3 of arenaBeforeChallenge.
	/// </summary>
	public static string[] arenaBeforeArena = {"Jeder Teilnehmer kann eine große Kreditbelohnung am Ende der Herausforderung bekommen.",//0
	"An der Teilnahme gibt es eine große XP-Belohnung, wenn die Herausforderung endet.",//1
	"Die siegende Allianz wird Zugang zum kraftvollen Erweiterungszeichen bekommen, um ihre Flotten noch besser zu machen!",//2
	"Setze keine Karten in die Herausforderung ein, die Du für Deine Kriegsflotte behalten willst!",//3
	"Keine Ressourcen sind erforderlich, um in dieser Herausforderung teilzunehmen.",//4
	"Erzähle deinen Freunden über Beitritt Deiner Allianz für eine größere Gewinnchance!",//5
	"Deine Karten entscheiden über Deine Flotte. Deine Allianz wird Schiffsdesign für Dich wählen."};//6
	

	
	/// <summary>
	/// Nine pre-challenge tips. Entry 0 is an opening line, so the shared reward tips sit one place
	/// later here (1 to 3) than in arenaInArena and arenaBeforeArena (0 to 2).
	/// </summary>
	public static string[] arenaBeforeChallenge = {"Wenn die Herausforderung eröffnet ist, wähle Deine ausgewählte Allianz und bereite Dich für den Ruhm vor!",//0
	"Jeder Teilnehmer kann eine große Kreditbelohnung am Ende der Herausforderung bekommen.",//1
	"An der Teilnahme gibt es eine große XP-Belohnung, wenn die Herausforderung endet.",//2
	"Die siegende Allianz wird Zugang zum kraftvollen Erweiterungszeichen bekommen, um ihre Flotten noch besser zu machen!",//3
	"Kämpfe in der Herausforderung, indem Du Deine Karten in die Kriegsanstrengungen schickst.",//4
	"Deine ausgewählte Flotte wird gegen andere Teilnehmer kämpfen, die der Schlacht beigetreten haben.",//5
	"Keine Ressourcen sind erforderlich, um in dieser Herausforderung teilzunehmen.",//6
	"Komme zurück, wenn die Herausforderung eröffnet ist!",//7
	"Nur Deine Karten sind in der Herausforderung wichtig, jeder verwendet den gleichen Design."};//8
	
	
	
	/// <summary>
	/// Three alliance names at indexes 0 to 2.
	/// </summary>
	public static string[] allianceNames = {"Savanna Assfresser",//0
	"Mittelnebel Reich",//1
	"Schlammmeister"};//2
	
	
	
	/// <summary>
	/// Thirty-eight alliance strings at indexes 0 to 37. Entries 19 and 20 read as the text before
	/// and after an hour count, while 21 is the fixed wording for under two hours. Entries 22, 23
	/// and 25 likewise end in "in " before a time, and 24 and 26 are the under-two-hours forms; 23
	/// and 25 are identical, and 26 differs from 24 only by a leading space. Entries 2 and 3 start
	/// with \n, so they read as a second row after another line.
	/// </summary>
	public static string[] allianceText = {"Willkommen zurück zum Krieg",//0
	"Willkommen zur Allianzherausforderung!",//1
	"\nMomentan siegen wir im Kampf!",//2
	"\nWir brauchen härter zu kämpfen, um die Kontrolle zu erlangen!",//3
	"Du hast eine Belohnung für Deine Strengungen in der letzten Herausforderung verdient!", //4
	"Du hast eine super Belohnung verdient, da Deine Allianz in der letzten Herausforderung siegreich war!",//5
	" Kredite",//6
	" XP",//7
	"Verfügbar nur für die Sieger.",//8
	"Erhalte Kredite and XP\n1",//9
	"Alle Belohnungen ",//10
	"Erhalte Erweiterungszeichen",//11
	"erhalte Kredite, XP and Erweiterungszeichen\n1",//12
	"Laden der Daten...",//13
	"Enter Next Alliance Battle!",//14
	"Tritt dieser Allianz bei!\n2",//15
	"Beitritt der Allianz",//16
	"Keine Allianz gewinnt noch die Oberhand.",//17
	" ist momentan auf erster Stelle!",//18
	"Die Herausforderung endet in ",//19
	" Stunden!",//20
	"Die Herausforderung endet in knapp zwei Stunden!",//21
	"Eine neue Herausforderung wird eröffnet mit Einloggen in ",//22
	"Nächstes Allianzherausforderungsevent beginnt in ",//23
	"Nächstes Allianzherausforderungsevent beginnt in knapp zwei Stunden!",//24
	"Nächstes Allianzherausforderungsevent beginnt in ",//25
	" Nächstes Allianzherausforderungsevent beginnt in knapp zwei Stunden!",//26
	"Füge die Karte hinzu",//27
	"Repariere die Flotte \n1",//28
	"Bitte um Hilfe .",//29
	"Logge für Hilfe ein.",//30
	"Sende die neue Flotte",//31
	"Bestätige diese Flotte!",//32
	"Flotte mit",//33
	"% Kraft",//34
	"Flotte mit voller Kraft",//35
	"Wähle",//36
	"Flottenraparatur"};//37	
	
	/// <summary>
	/// Station-defence messages read by name, not by index.
	/// </summary>
	public static string STATION_HAS_NO_GUNS = "Dein Verteidigungsposten hat momentan keine Waffen!";
	public static string UNWANTED_STATION_CARDS = "Verwende ungewollte Karten zum Einschalten deines Postens.";
	public static string NO_CARDS_FOR_THIS_UPGRADE = "Du hast keine Karten, die diesen Teil des Postens  einschalten können.";
	
	
	/// <summary>
	/// Twenty-six station chassis names at indexes 0 to 25. Entry 0 says the station is not built,
	/// and the rest climb from a prototype platform through defence posts, deep-space bases, war
	/// platforms and base ships up to war moons.
	/// </summary>
	public static string[] stationChassisName = {"Posten nicht aufgebaut",//0
	"Prototypwaffenplattform",//1
	"Leichtwaffenplattform",//2
	"Waffenplattform",//3
	"Schwerwaffenplattform",//4
	"Plattform der verbesserten Waffen",//5
	"Grundverteidigungsposten",//6 
	"Schwerverteidigungsposten",//7 
	"Posten der verbesserten Verteidigung",//8 
	"Posten der fortgeschrittenen Verteidigung",//9 
	"Grundtiefraumbasis",//10
	"Schwere Tiefraumbasis",//11
	"Verbesserte Tiefraumbasis",//12
	"Fortgeschrittene Tiefraumbasis",//13
	"Schwere Kriegsplattform",//14
	"Verbesserte Kriegsplattform",//15
	"Fortgeschrittene Kriegsplattform",//16
	"Leichter Basischiff",//17
	"Schwerer Basisschiff",//18
	"Verbesserter Basisschiff",//19
	"Fortgeschrittene Basisschiff",//20
	"Super Basisschiff ",//21
	"Kriegsmond",//22
	"Verbesserter Kriegsmond",//23
	"Fortgeschrittene Kriegsmond",//24
	"Ultimativer Kriegsmond"};//25
	
	
	/// <summary>
	/// Five upgrade groups at indexes 0 to 4, in the same order as the rows of stationGotEffects:
	/// light turrets, heavy turrets, escort fighters, rocket turrets, armour.
	/// </summary>
	public static string[] stationGroupNames = {"Leiche Türme",//0
	"Schwere Türme",//1
	"Begleitjäger",//2
	"Raketentürme",//3
	"Panzerung"};//4
	
	
	
	/// <summary>
	/// A jagged array with five rows, one for each stationGroupNames entry, and six strings in each
	/// row. Column 0 of every row is string.Empty, and columns 1 to 5 name that group's gains in
	/// rising strength, so stationGotEffects[4][2] is the armour group's second step, "Schwere
	/// Rüstung". Several names end in a space that is part of the value.
	/// </summary>
	public static string[][] stationGotEffects = {new string[] {string.Empty,
	"Geschütztürme ",
	"Coil-Turm",
	"Zusätzliche Lasertürme",
	"Railtürme",
	"Zusätzliche Flaktürme"},
	
	new string[] {string.Empty,
	"Kanonentürme",
	"Schwere Kanonentürme ",
	"Zusätzliche Lanzentürme ",
	"Railtürme",//4 
	"Plasmatürme"},
	
	new string[] {string.Empty,
	"Leichter Begleitschutz ",
	"Schwerer Begleitschutz",
	"Begleitbomber",
	"Begleitabfangjäger",//4 
	"Jägerstartbucht"},
	
	new string[] {string.Empty,
	"Raketensatz ",
	"schwerer Raketensatz",
	"Erweiterte Raketen",
	"schwer erweiterte Raketen",//4 
	"Protonentürme"},
	
	new string[] {string.Empty,
	"zusätzliche Rüstung ",
	"Schwere Rüstung",
	"Energiegeladene Rüstung",
	"Geschützte Rüstung",//4 
	"Ultimative Rüstung"}
	};
	
	/// <summary>
	/// One declaration defines thirty-three fields separated by commas. A new field needs a comma
	/// before it, and the semicolon stays after the last one. The %1 in LOGGING_INTO_ACCOUNT and
	/// FAILED_TO_LOGIN is literal text, not a .NET format item, so string.Format leaves it
	/// unchanged and anything that substitutes a value has to replace "%1" itself. ARMOURED through
	/// RARE end in a space, and ARMOURED holds the same text as arenaText[4].
	/// </summary>
	public static string
		WEBSITE_AND_FEEDBACK = "Webseite und Feedback",
		OF_THE = "Von ",
		LOGGING_INTO_ACCOUNT = "Einloggen ins Konto %1\nVerbinden",
		BACK = "Zurück",
		CONNECTION_LOST = "Entschuldigung, die Verbindung zum Server ist abgebrochen worden.",
		CLICK_TO_CONTINUE = "Klicke, um fortzusetzen",
		FINDING_SERVER = "Identifizierung des Servers",
		SAVE_PASSWORD = " Passwort speichern?",
		SAVE_USERNAME = "Benutzernamen speichern?",
		FAILED_TO_LOGIN = "Einloggen ins Konto gescheitert %1!",
		COULDNT_CONNECT = "\n Die Verbindung zum Server konnte nicht hergestellt werden .",
		TRY_CONNECT_AGAIN = "\nDie Verbindung konnte nicht vervollständigt werden, bitte versuchen Sie wieder.",
		USER_OR_PASS_WRONG = "\nBenutzername oder Passwort falsch.",
		USERNAME_EXISTS = "\nBenutzername ist bereits vergeben.",
		ISSUE_CONNECTING = "\n\nEs scheint, dass es ein Problem mit Internetverbindung gibt, StarPigs verlangt eine Internetverbindung für den Mehrspielerinhalt.",
		RETRY = "Wieder versuchen",
		SELECT_A_TARGET = " Das Ziel wählen",
		COMM_WITH_STOREKIT = "Kommunikation mit dem LadenSet",
		PURCHASE_CANCELLED = "Dein Kauf ist abgebrochen worden.",
		ARMOURED = "Gepanzert ",
		ELITE = "Elite ",
		LEGENDARY = "Sagenhaft ",
		ENHANCED = "Verbessert ",
		RARE = "Selten ",
		REACHED_LEVEL = "Erreichtes Level:",
		NEW_UNLOCKS = "Neue Freischaltungen",
		CONTINUE = "Fortsetzen",
		MAX = "Max.",
		MinMerc = "MIN.",
		MaxMerc = "MAX.",
		RETALIATION = "Retailiation",
		HIRE = "EINSTELLEN",
		RANDOM_ALLIANCE = "Zufällig";
	
	/// <summary>
	/// Twelve shop texts. Entries 0 to 5 describe offers and 6 is the inactive label. Entries 7 to
	/// 10 end with \n and give time spans from a month down to 8 hours, and 11 is the
	/// permanent-unlock label.
	/// </summary>
	public static string[] newShopText = {"Verdoppeln Sie die Credits in Missionen und für die Anmeldung verdient!",
	"Verdienen Sie zusätzliche Erfahrung jeden Tag bei der Anmeldung!",
	"Halbiert die Zeit für Upgrades warten, um wieder zur Verfügung stehen!",
	"Schützen Sie Ihre Kredite und Raumstation aus Stealth-Raids.",
	"Nicht mehr müssen Sie für Ihre Ressourcen warten zu erfrischen! Sowie Doppel-Credits, gewinnen xp pro Tag und die Hälfte Upgrade Zeit!",
	"Jedem Kauf von diesem Bildschirm wird eine einmalige Prämie von 20 Dark Matter sowie Deaktivieren Anzeigen geben für die Dauer!",
	"Nicht aktiv",
	"In einem Monat\n",
	"Add einer Woche\n",
	"In einem Tag\n",
	"In 8 Stunden\n",
	"Schalte Dauerhaft"
	};
	
	/// <summary>
	/// Eight battle-setup fields in one declaration. minimumCards, energyUse and energyGain hold a
	/// literal %1 where a number belongs, which string.Format does not replace. battleBoosts and
	/// getBoost both state a count of 5 battles, so changing that count means editing both texts.
	/// </summary>
	public static string
	minimumCards = "Du brauchst wenigstens %1 Karten in Deinem Stapel, um zu kämpfen.",
	battleBoosts = "Indem Du Vergrößerung wählst, werden seine Effekten für Deine nächsten 5 Überfälle sorgen.",
	boostsDarkMatter = "Stelle sicher, dass Du in einen Kampf mit genug Dunkler Materie eingehst, um Vergrößerung nicht zu verpassen.",
	activeBoost = "Vergrößerung aktiv",
	getBoost = "Schalte für 5 Schlachten frei\n5",
	energyUse = "-%1 Energie",
	energyGain = "+%1 Energie",
	startBattle = "Lass die Schlacht beginnen";
	
	/// <summary>
	/// Thirteen boost descriptions at indexes 0 to 12. The first eight give weapon bonuses, and the
	/// last five cover card cost, damage reduction for fighters and for heavy ships, capital-ship
	/// armour and the fighter launch rate.
	/// </summary>
	public static string[] boostEffects = {
	"Grundwaffen richten Kleinen Zielen doppelten Schaden an.",
	"Raketenwaffen haben doppelt so viel Munition.",
	"Coilwaffen richten Großen Zielen doppelten Schaden an.",
	"Laser und Lanzen erhalten 50% Schild-Durchdringen.",
	"Torpedos bekommen ein Gebiet der Schadenauswirkung der Explosion.",
	"Railwaffen bekommen zusätzliche 50% Schussweite.",
	"Plasmawaffen richten den ungeschützten Zielen 50% extra Schaden an.",
	"Ionenwaffen richten den Schildern doppelten Schaden an.",
	"Alle kleinen Karten kosten 1 Energie weniger, um sie zu legen.",
	"Schaden der Karten hat Auswirkung auf das Jägerschiff reduziert.",
	"Reduziert Schaden der Karten, die schweren Schiffen gegeben wurden.",
	"Gibt den Großkampfschiffen zusätzliche 50% Rüstung.",
	"Verdoppelt die Anfangsrate der Jägerschiffe."};
}
