using UnityEngine;
using System.Collections.Generic;

namespace Google2u
{

	/// <summary>
	/// Serializable G2U menus row.
	/// Holds one text per language column of the Menus sheet.
	/// </summary>
	[System.Serializable]
	public class G2UMenusRow: IGoogle2uRow
	{
		/// <summary>
		/// Field order here fixes the column order used by the indexer and by GetStringDataByIndex:
		/// en=0, es=1, fr=2, de=3, da=4.
		/// </summary>
		public string _en; // column heading for LANGUAGE en
		public string _es; // column heading for LANGUAGE es
		public string _fr; // column heading for LANGUAGE fr
		public string _de; // column heading for LANGUAGE de
		public string _da; // column heading for LANGUAGE da
		
		/// <summary>
		/// The row name passed first is not stored in the row. The id is known only through the
		/// row's position in the table. Every text argument must be non-null, since Trim is called
		/// on each.
		/// </summary>
		public G2UMenusRow (string __ID, string __en, string __es, string __fr, string __de, string __da)
		{
			// Leading and trailing whitespace from the sheet cells is dropped. Inner newlines such
			// as the one in ID_BHW are kept.
			_en = __en.Trim();
			_es = __es.Trim();
			_fr = __fr.Trim();
			_de = __de.Trim();
			_da = __da.Trim();
		}

		/// <summary>
		/// Matches the five switch cases below. Indices 0..Length-1 return a language text.
		/// </summary>
		public int Length { get { return 5; } } // this should not be less than the number of columns you want to store

		/// <summary>
		/// This is to provide access to the variables via syntax rowname[0], rowname[1], etc.
		/// </summary>
		public string this[int i]
		{
			get {
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Any index outside 0..4, including negatives, falls through the switch and returns an
		/// empty string rather than throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string returnString = string.Empty;
			switch (index)
			{
				case 0: returnString = _en.ToString(); break; //LANGUAGE en
				case 1: returnString = _es.ToString(); break; //LANGUAGE es
				case 2: returnString = _fr.ToString(); break; //LANGUAGE fr
				case 3: returnString = _de.ToString(); break; //LANGUAGE de
				case 4: returnString = _da.ToString(); break; //LANGUAGE da
			}
			return returnString;
		}

		/// <summary>
		/// Language codes must be lower case and exact. "EN" or an unlisted code such as "zh"
		/// returns an empty string.
		/// </summary>
		public string GetStringData(string colID)
		{
			string returnString = string.Empty;
			switch (colID)
			{
				case "en": returnString = _en.ToString(); break;
				case "es": returnString = _es.ToString(); break;
				case "fr": returnString = _fr.ToString(); break;
				case "de": returnString = _de.ToString(); break;
				case "da": returnString = _da.ToString(); break;
			}			
			return returnString;
		}

		/// <summary>
		/// Produces one brace group per language, for example "{en : Play!} {es : ¡Jugar!} ..."
		/// with a trailing space after the last group.
		/// </summary>
		public override string ToString()
		{
			string str = string.Empty; 
			str += "{en : " + _en.ToString() + "} "; 
			str += "{es : " + _es.ToString() + "} "; 
			str += "{fr : " + _fr.ToString() + "} "; 
			str += "{de : " + _de.ToString() + "} "; 
			str += "{da : " + _da.ToString() + "} "; 
			return str;
		}
	}

	/// <summary>
	///  Google2u thread safe singleton asset for the Menus sheet.
	/// 
	/// To access it in code, you would use the following line:
	/// 
	/// Google2u.G2UMenus.Instance.GetRow(Google2u.G2UMenus.rowIds.ROWNAME).columnName
	/// 
	/// </summary>
	public sealed class G2UMenus : IGoogle2uDB
	{
		/// <summary>
		/// As with the level hints, each value is the index of its row in Rows. ID_PLAY=0 through
		/// ID_NO_CONNECTION_TITLE=17 must match the Add order in the constructor.
		/// </summary>
		public enum rowIds {
			ID_PLAY, //English: Play!
			ID_TUTORIAL, //English: Tutorial
			ID_TRACKS, //English: Levels
			ID_CREDITS, //English: Credits
			ID_LOGIN, //English: Login
			ID_LOGOUT, //English: Logout
			ID_CLEAR, //English: Clear Progress
			ID_THE_SCIENCE, //English: Science
			ID_LOGIN_PROMPT, //English: Looks like you're not logged in.
			ID_LOGIN_PROMPT_TEXT, //English: Please log in to help us make the most of your data.
			ID_DISMISS_LOGIN, //English: Not now
			ID_BHW, //English: Looking for\nBringHomeWater?
			ID_CLICK_HERE, //English: Click Here!
			ID_BHW_DEPTH, //English: Data created by players of BringHomeWater, one of our most challenging levels, is featured in Nature, the prestigious science journal.
			ID_LEARN_MORE, //English: Learn more
			ID_GOTIT, //English: Got it
			ID_NO_CONNECTION, //English: Please check your connection and restart the game. Without a connection, the data from your best solutions will not make it to our quantum lab!
			ID_NO_CONNECTION_TITLE, //English: No internet connection
		}
		
		/// <summary>
		/// Same order as rowIds, one entry per enum value.
		/// </summary>
		public string[] rowNames = new string[]{
			"ID_PLAY", //English: Play!
			"ID_TUTORIAL", //English: Tutorial
			"ID_TRACKS", //English: Levels
			"ID_CREDITS", //English: Credits
			"ID_LOGIN", //English: Login
			"ID_LOGOUT", //English: Logout
			"ID_CLEAR", //English: Clear Progress
			"ID_THE_SCIENCE", //English: Science
			"ID_LOGIN_PROMPT", //English: Looks like you're not logged in.
			"ID_LOGIN_PROMPT_TEXT", //English: Please log in to help us make the most of your data.
			"ID_DISMISS_LOGIN", //English: Not now
			"ID_BHW", //English: Looking for\nBringHomeWater?
			"ID_CLICK_HERE", //English: Click Here!
			"ID_BHW_DEPTH", //English: Data created by players of BringHomeWater, one of our most challenging levels, is featured in Nature, the prestigious science journal.
			"ID_LEARN_MORE", //English: Learn more
			"ID_GOTIT", //English: Got it
			"ID_NO_CONNECTION", //English: Please check your connection and restart the game. Without a connection, the data from your best solutions will not make it to our quantum lab!
			"ID_NO_CONNECTION_TITLE", //English: No internet connection
		};
		
		public List<G2UMenusRow> Rows = new List<G2UMenusRow>(); // this is so we can access the rows in the asset via a list

		#region Constructor
		
		/// <summary>
		/// Adds exactly one row per rowIds value, in enum order. Each row holds five language
		/// texts.
		/// </summary>
		private G2UMenus()
		{

			Rows.Add(new G2UMenusRow("ID_PLAY", "Play!", "¡Jugar!", "Jouer!", "Spielen!", "Spil"));
			Rows.Add(new G2UMenusRow("ID_TUTORIAL", "Tutorial", "Tutorial", "Tutorial", "Lernprogramm", "Tutorial"));
			Rows.Add(new G2UMenusRow("ID_TRACKS", "Levels", "niveles", "Les niveaux", "Levels", "Baner"));
			Rows.Add(new G2UMenusRow("ID_CREDITS", "Credits", "créditos", "Crédits", "Credits", "Udviklere"));
			Rows.Add(new G2UMenusRow("ID_LOGIN", "Login", "Iniciar sesión", "S'identifier", "Anmeldung", "Log på"));
			Rows.Add(new G2UMenusRow("ID_LOGOUT", "Logout", "Cerrar sesión", "Se déconnecter", "Ausloggen", "Log ud"));
			Rows.Add(new G2UMenusRow("ID_CLEAR", "Clear Progress", "claro Progreso", "Effacer Progress", "Deutliche Fortschritte", "Slet progression"));
			Rows.Add(new G2UMenusRow("ID_THE_SCIENCE", "Science", "Ciencia", "Science", "Wissenschaft", "Videnskab"));
			Rows.Add(new G2UMenusRow("ID_LOGIN_PROMPT", "Looks like you're not logged in.", "Parece que no está conectado.", "On dirait que vous n'êtes pas connecté.", "Sieht aus wie Sie nicht angemeldet sind.", "Ser ud til du ikke er logget ind."));
			Rows.Add(new G2UMenusRow("ID_LOGIN_PROMPT_TEXT", "Please log in to help us make the most of your data.", "Por favor inicie sesión para ayudarnos a hacer la mayor parte de sus datos.", "S'il vous plaît Connectez-vous pour nous aider à tirer le meilleur parti de vos données.", "Bitte melden Sie sich an, um uns helfen, die meisten Ihrer Daten machen.", "Log ind for at hjælpe os med at få mest ud af dine data."));
			Rows.Add(new G2UMenusRow("ID_DISMISS_LOGIN", "Not now", "Ahora no", "Pas maintenant", "Nicht jetzt", "Ikke nu"));
			Rows.Add(new G2UMenusRow("ID_BHW", "Looking for\nBringHomeWater?", "Buscando\nBringHomeWater?", "À la recherche de\nBringHomeWater?", "Auf der Suche nach\nBringHomeWater?", "Leder efter\nBringHomeWater?"));
			Rows.Add(new G2UMenusRow("ID_CLICK_HERE", "Click Here!", "¡Haga clic aquí!", "Cliquez ici!", "Klick hier!", "Klik her!"));
			Rows.Add(new G2UMenusRow("ID_BHW_DEPTH", "Data created by players of BringHomeWater, one of our most challenging levels, is featured in Nature, the prestigious science journal.", "Los datos creados por los jugadores de BringHomeWater, uno de nuestros niveles más difíciles, se ofrece en la revista Nature, la revista científica de prestigio.", "Les données créées par les joueurs de BringHomeWater, un de nos niveaux les plus difficiles, est aussi dans la nature, la prestigieuse revue scientifique.", "Daten erstellt von Spielern von BringHomeWater, einer unserer schwierigsten Ebenen, in der Natur, der renommierten Wissenschaftszeitschrift gekennzeichnet.", "Data, skabt af spillere af BringHomeWater, en af \u200B\u200Bvores mest udfordrende niveauer, er fremhævede i Nature, den prestigefyldte videnskabelige tidsskrift."));
			Rows.Add(new G2UMenusRow("ID_LEARN_MORE", "Learn more", "Aprende más", "Apprendre encore plus", "Mehr erfahren", "Lær mere"));
			Rows.Add(new G2UMenusRow("ID_GOTIT", "Got it", "Lo tengo", "Je l'ai", "Ich habs", "Forstået"));
			Rows.Add(new G2UMenusRow("ID_NO_CONNECTION", "Please check your connection and restart the game. Without a connection, the data from your best solutions will not make it to our quantum lab!", "Por favor, compruebe su conexión y reinicie el juego. Sin una conexión, los datos de las mejores soluciones no llegarán a nuestro laboratorio cuántica!", "S'il vous plaît vérifier votre connexion et redémarrez le jeu. Sans une connexion, les données de vos meilleures solutions ne le fera pas à notre laboratoire quantique!", "Bitte überprüfen Sie die Verbindung und das Spiel neu starten. Ohne eine Verbindung, die Daten von Ihrer besten Lösungen machen es zu unserem Quantenlabor nicht!", "Tjek din forbindelse, og genstarte spillet. Uden en forbindelse, vil data fra dine bedste løsninger ikke gøre det til vores kvante lab!"));
			Rows.Add(new G2UMenusRow("ID_NO_CONNECTION_TITLE", "No internet connection", "Sin conexión a Internet", "Pas de connexion Internet", "Keine Internetverbindung", "Ingen internetforbindelse"));
		}
		#endregion
		
		#region Singleton Implementation
		
		/// <summary>
		/// Shared instance, built lazily on the first read.
		/// </summary>
		public static G2UMenus Instance
		{
			get { return NestedG2UMenus.instance; }
		}
		#endregion
		
		#region G2U Accessors
		
		// Rows can be fetched by row id or by row name,
		// either as the generic row interface or as the typed row.
		
		public IGoogle2uRow GetGenRow( string in_RowString ) 
		{
			IGoogle2uRow row = null;
			try 
			{
				// An unknown name, an empty or null string, or a numeric string past index 17 ends
				// in a logged error and a null result. A numeric string within range, such as "0",
				// returns that row.
				row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;	
			
		}
		
		
		public IGoogle2uRow GetGenRow( rowIds in_RowID) 
		{
			IGoogle2uRow row = null;		
			try 
			{
				// Relies on the enum value being the list position. An id cast from an int outside
				// 0..17 throws ArgumentOutOfRangeException from the indexer.
				row = Rows[(int) in_RowID];
			}
			catch (System.Collections.Generic.KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return row;
		}
		
		public G2UMenusRow GetRow( rowIds in_RowID)
		{
			G2UMenusRow row = null;
			
			try 
			{
				// Same index rule as GetGenRow(rowIds).
				row = Rows[(int) in_RowID];
			}
			catch (System.Collections.Generic.KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return row;
		}

		
		public G2UMenusRow GetRow( string in_RowString)
		{
			G2UMenusRow row = null;
			try 
			{
				// Null is returned whenever the name does not resolve, so callers must check for
				// null before reading a column.
				row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return row;
		}
		#endregion
		
		/// <summary>
		/// The explicit static constructor delays creation of the instance until Instance is first
		/// read. Type initialization guarantees a single construction.
		/// </summary>
		private class NestedG2UMenus {
			static NestedG2UMenus () {}
			internal static readonly G2UMenus instance = new G2UMenus();
		}
	}
}
