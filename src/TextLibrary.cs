/*
 * Holds every on-screen string of the game in four language tables and serves the one matching
 * GameManager.LANGUAGE through GetString. Initialize must run before any lookup. It builds the
 * tables once, puts the chosen one in library and empties the other three. The TEXT_ constants are
 * indices into whichever table is active, so all four tables must keep the same order and length.
 * The language is read only on the first Initialize call.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class TextLibrary : MonoBehaviour
{
	/// <summary>
	/// Each constant is a position in every language table. Entries are matched by position alone,
	/// so inserting a string into one table shifts every later id for that language only.
	/// </summary>
	[System.NonSerialized]
	public static int TEXT_HELP = 0;
	[System.NonSerialized]
	public static int TEXT_CREDITS = 1;
	[System.NonSerialized]
	public static int TEXT_RESET = 2;
	[System.NonSerialized]
	public static int TEXT_YES = 3;
	[System.NonSerialized]
	public static int TEXT_NO = 4;
	[System.NonSerialized]
	public static int TEXT_ACCEPT = 5;
	[System.NonSerialized]
	public static int TEXT_CANCEL = 6;
	[System.NonSerialized]
	public static int TEXT_POST = 7;
	[System.NonSerialized]
	public static int TEXT_BACK_MENU = 8;
	[System.NonSerialized]
	public static int TEXT_LOADING = 9;
	[System.NonSerialized]
	public static int TEXT_PLAY = 10;
	[System.NonSerialized]
	public static int TEXT_CONTINUE = 11;
	[System.NonSerialized]
	public static int TEXT_MORE_GAMES = 12;
	[System.NonSerialized]
	public static int TEXT_LEVEL = 13;
	/// <summary>
	/// Indices 14 through 23 hold ten profile texts, and TEXT_GAME_OVER follows at 24. Adding or
	/// removing a profile entry moves TEXT_GAME_OVER and every later id, so those constants must
	/// change with it.
	/// </summary>
	[System.NonSerialized]
	public static int TEXT_FIRST_BOSS_ID = 13;
	[System.NonSerialized]
	public static int TEXT_GAME_OVER = 24;
	[System.NonSerialized]
	public static int TEXT_SAVE = 25;
	[System.NonSerialized]
	public static int TEXT_PERFECT = 26;
	[System.NonSerialized]
	public static int TEXT_BONUS = 27;
	[System.NonSerialized]
	public static int TEXT_DOUBLE = 28;
	[System.NonSerialized]
	public static int TEXT_RETRY = 29;
	[System.NonSerialized]
	public static int TEXT_SCORES = 30;
	/// <summary>
	/// This is the active table once Initialize has run. It is null before then, so an earlier
	/// GetString call throws at the lookup.
	/// </summary>
	[System.NonSerialized]
	public static Array library;
	[System.NonSerialized]
	public static string language;
	/// <summary>
	/// Guards Initialize so the tables are built and pruned once. The flag is static, so it keeps
	/// its value across scene loads for the whole run.
	/// </summary>
	[System.NonSerialized]
	public static bool isInitialized = false;
	/// <summary>
	/// Each table is a 31-entry UnityScript Array, one per language. Only the table chosen by
	/// Initialize keeps its contents.
	/// </summary>
	[System.NonSerialized]
	private static Array textLibraryES;
	[System.NonSerialized]
	private static Array textLibraryEN;
	[System.NonSerialized]
	private static Array textLibraryFR;
	[System.NonSerialized]
	private static Array textLibraryTR;

	public static void Initialize ()
	{
		// Because of this guard, changing GameManager.LANGUAGE after the first call has no effect
		// on library. The cleared tables could not be selected again anyway.
		if(!isInitialized)
		{
			isInitialized = true;
			// Index 0 is an empty string in each table, so TEXT_HELP returns an empty string. The
			// entries then follow the TEXT_ constants in order, up to TEXT_SCORES at 30, for 31
			// entries in each table.
			textLibraryEN = new Array(new object[] { "", "\n\n\nAn original original\nHarbor Pixel game\nin collaboration with\ntidewater works.\n\nprogrammer:\nAlex Morgan.\n\nGraphics:\nSam Rivera\nChris Taylor.\n\ncopyright harbor pixel 2011.\n\ninfo@harborpixel.example\n\nwww.games.harborpixel.example\n\nvisit our web.", "Are you sure?", "Yes", "No", "\nAccept\n", "\nCancel\n", "New Record!!! \n Submit your score?", "Back to menu?", "loading...", "START", "CONTINUE", "More Games", "LEVEL", "Name:             Midgard Surt    \nAge:               42      \nRange:           lieutenant  \nMissions:       12 \nShip Sunked: 8", "Name:             Dominique R.    \nAge:               39      \nRange:           Commander   \nMissions:       27 \nShip Sunked: 12", "Name:             Jack Boehm      \nAge:               38      \nRange:           Commander   \nMissions:       24 \nShip Sunked: 19", "Name:             George Seil     \nAge:               52      \nRange:           Commander   \nMissions:       51 \nShip Sunked: 29", "Name:             Black Wave      \nAge:               Unknown \nRange:           Unknown     \nMissions:       15 \nShip Sunked: 68", "Name:             Ronald Z.       \nAge:               58      \nRange:           Captain     \nMissions:       65 \nShip Sunked: 53", "Name:             Wolfgang Bauer  \nAge:               44      \nRange:           Captain     \nMissions:       53 \nShip Sunked: 60", "Name:            Theo Ulbrecht    \nAge:               52      \nRange:           V.Admiral   \nMissions:       64 \nShip Sunked: 73", "Name:             Ivan Alexikov   \nAge:               61      \nRange:           V.Admiral   \nMissions:       83 \nShip Sunked: 94", "Name:             Luther Metzger  \nAge:               Unknown \nRange:           Admiral     \nMissions:       102\nShip Sunked: 146", "GAME\nOVER", "¿Save progress?", "-PERFECT-", "BONUS", "(score x 2)", "Retry level?", "SCORES" });
			textLibraryES = new Array(new object[] { "", "\n\n\nUn juego original de\nHarbor Pixel\nCon la colaboración de tidewater works.\n\nprogramado por:\nAlex Morgan.\n\nGraficos:\nSam Rivera\nChris Taylor.\n\ncopyright harbor pixel 2011.\n\ninfo@harborpixel.example\n\nwww.games.harborpixel.example\n\nvisita nuestra página web.", "Estas seguro?", "Si", "No", "\nAceptar\n", "\nCancelar\n", "Nuevo Record!!! \n¿Actualizar puntuacion en el ranking?", "Volver al menu?", "cargando...", "COMENZAR", "CONTINUAR", "Mas juegos", "Nivel", "Nombre:         Midgard Surt   \nEdad:             42      \nRango:           Teniente      \nMisiones:       12 \nHundidos:     8", "Nombre:         Dominique R.   \nEdad:             39      \nRango:           Comandante    \nMisiones:       27 \nHundidos:    12", "Nombre:         Jack Boehm     \nEdad:             38      \nRango:           Comandante    \nMisiones:       24 \nHundidos:    19", "Nombre:         George Seil    \nEdad:             52      \nRango:           Comandante    \nMisiones:       51 \nHundidos:    29", "Nombre:         Black Wave     \nEdad:             ???     \nRango:           ???           \nMisiones:       15 \nHundidos:    68", "Nombre:         Ronald Z.      \nEdad:             58      \nRango:           Captain       \nMisiones:       65 \nHundidos:    53", "Nombre:         Wolfgang Bauer \nEdad:             44      \nRango:           Captain       \nMisiones:       53 \nHundidos:    60", "Nombre:         Theo Ulbrecht  \nEdad:             52      \nRango:           V.Almirante   \nMisiones:       64 \nHundidos:    73", "Nombre:         Ivan Alexikov  \nEdad:             61      \nRango:           V.Almirante   \nMisiones:       83 \nHundidos:    94", "Nombre:         Luther Metzger \nEdad:             ???     \nRango:           Almirante     \nMisiones:       102\nHundidos :   146", "JUEGO\nTERMINADO", "¿Guardar progreso?", "PERFECTO", "BONUS", "(puntuacion x 2)", "¿Reintentar nivel?", "PUNTUACIONES" });
			textLibraryFR = new Array(new object[] { "", "\n\nUn jeu original\n\nHARBOR PIXEL.\n\n\nProduit et programmé par:\n\nAlex Morgan\n\nSam Rivera\n\n\nGraphisme :\n\nJordan\nLee\n\nSam Rivera\n\n\nCopyright Harbor Pixel\n2011.\n\n\n\nwww.harborpixel.example\n\n\nVisitez notre site web", "Etes-vous sûr?", "Oui", "Non", "accepter", "annuler", "Nuevo Record!!! \n Actualizar puntuacion en el ranking?", "Retour au menu?", "Chargement\nen cours...", "JOUEZ", "CONTINUER", "Plus de jeux", "Niveau", "Nom:         Midgard Surt   \nl'âge:             42      \nClassement:      lieutenant    \nMissions:       12 \nCoulé:     8", "Nom:         Dominique R.   \nl'âge:             39      \nnClassement:     Commandant    \nMissions:       27 \nCoulé:    12", "Nom:         Jack Boehm     \nl'âge:             38      \nnClassement:     Commandant    \nMissions:       24 \nCoulé:    19", "Nom:         George Seil    \nl'âge:             52      \nnClassement:     Commandant    \nMissions:       51 \nCoulé:    29", "Nom:         Black Wave     \nl'âge:             ???     \nnClassement:     ???           \nMissions:       15 \nCoulé:    68", "Nom:         Ronald Z.      \nl'âge:             58      \nnClassement:     Captaine      \nMissions:       65 \nCoulé:    53", "Nom:         Wolfgang Bauer \nl'âge:             44      \nnClassement:     Captaine      \nMissions:       53 \nCoulé:    60", "Nom:         Theo Ulbrecht  \nl'âge:             52      \nnClassement:     Admiral       \nMissions:       64 \nCoulé:    73", "Nom:         Ivan Alexikov  \nl'âge:             61      \nnClassement:     Admiral       \nMissions:       83 \nCoulé:    94", "Nom:         Luther Metzger \nl'âge:             ???     \nnClassement:     Admiral       \nMissions:       102\nCoulé :   146", "Jeu fini", "Enregistrer le progrès?", "PARFAITE", "BONUS", "(score x 2)", "Réessayer?", "SCORES" });
			textLibraryTR = new Array(new object[] { "", "\n\n\nTidewater Works iş birliğiyle orijinal bir \nHarbor Pixel oyunu.\n\nprogramlama:\nAlex Morgan.\n\nGrafik:\nSam Rivera\nChris Taylor.\n\ntelif hakkı harbor pixel 2011.\n\ninfo@harborpixel.example\n\nwww.games.harborpixel.example\n\nweb sayfamızı ziyaret edin.", "Emin misiniz?", "Evet", "Hayır", "\nKabul\n", "\nİptal\n", "Yeni Rekor!!! \n Puanı göndermek istiyor musunuz?", "Menüye dön?", "yükleniyor…", "BASLA", "DEVAM", "Diğer Oyunlar", "SEVİYE", "İsim:             Midgard Surt    \nYaş:               42      \nRütbe:           Teğmen  \nGörev:       12 \nBatırılan Gemi: 8", "İsim:             Dominique R.    \nYaş:               39      \nRütbe:           Komando   \nGörev:       27 \nBatırılan Gemi: 12", "İsim:             Jack Boehm      \nYaş:               38      \nRütbe:           Komando   \nGörev:       24 \nBatırılan Gemi: 19", "İsim:             George Seil     \nYaş:               52      \nRütbe:           Komando   \nGörev:       51 \nBatırılan Gemi: 29", "İsim:             Black Wave      \nYaş:               Bilinmiyor \nRütbe:           Bilinmiyor     \nGörev:       15 \nBatırılan Gemi: 68", "İsim:             Ronald Z.       \nYaş:               58      \nRütbe:           Yüzbaşı     \nGörev:       65 \nBatırılan Gemi: 53", "İsim:             Wolfgang Bauer  \nYaş:               44      \nRütbe:           Yüzbaşı     \nGörev:       53 \nBatırılan Gemi: 60", "İsim:            Theo Ulbrecht    \nYaş:               52      \nRütbe:           Tümamiral   \nGörev:       64 \nBatırılan Gemi: 73", "İsim:             İvan Alexikov   \nYaş:               61      \nRütbe:           Tümamiral   \nGörev:       83 \nBatırılan Gemi: 94", "İsim:             Luther Metzger  \nYaş:               Bilinmiyor \nRütbe:           Amiral     \nGörev:       102\nBatırılan Gemi: 146", "OYUN\nBİTTİ", "Kaydet?", "-MÜKEMMEL-", "BONUS", "(x 2 puan)", "Tekrar oyna?", "SKORLAR" });
			// Logs the language code in effect before a table is chosen.
			Debug.Log("idioma actual " + GameManager.LANGUAGE);
			// Exact, case-sensitive codes pick Spanish, French or Turkish. Any other value,
			// including null, falls through to English.
			if(GameManager.LANGUAGE == "es")
			{
				// library refers to the same Array object as the chosen table, so that table must
				// not be cleared. Clearing the other three only drops their strings.
				library = textLibraryES;
				textLibraryEN.Clear();
				textLibraryFR.Clear();
				textLibraryTR.Clear();
			}
			else if(GameManager.LANGUAGE == "fr")
			{
				library = textLibraryFR;
				textLibraryES.Clear();
				textLibraryEN.Clear();
				textLibraryTR.Clear();
			}
			else if(GameManager.LANGUAGE == "tr")
			{
				library = textLibraryTR;
				textLibraryES.Clear();
				textLibraryEN.Clear();
				textLibraryFR.Clear();
			}
			else
			{
				// English is the fallback for every unrecognised code, and the remaining three
				// tables are emptied the same way as in the other branches.
				library = textLibraryEN;
				textLibraryES.Clear();
				textLibraryTR.Clear();
				textLibraryFR.Clear();
			}
		}
	}

	/// <summary>
	/// Looks up id in the active table and returns that entry. The id is not range-checked here, so
	/// callers must pass one of the TEXT_ constants or another index from 0 to 30.
	/// </summary>
	public static string GetString (int id)
	{
		object value = library[id];
		if(!(value is string))
		{
			// Every entry in the shown tables is a string, so this Boo runtime coercion runs only
			// if a non-string value is stored in library later.
			value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(string));
		}
		
		return (string)value;
	}
}
