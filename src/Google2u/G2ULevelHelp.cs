/*
 * Builds a fixed in-memory table of localized level-help texts and exposes it through a lazily
 * created singleton. Each row holds one hint in six languages. The private constructor fills Rows
 * in exactly the order of the rowIds enumeration, so a row's list position equals its enum value,
 * and every lookup depends on that. Callers read Instance, which builds the table on first access,
 * then fetch a row either by enum value (a direct list index) or by name (parsed into the
 * enumeration first). Failed name lookups are logged to the Unity console and return null instead
 * of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Google2u
{
	/// <summary>
	///  Google2u thread safe singleton asset for the LevelHelp sheet.
	/// 
	/// To access it in code, you would use the following line:
	/// 
	/// Google2u.G2ULevelHelp.Instance.GetRow(Google2u.G2ULevelHelp.rowIds.ROWNAME).columnName
	/// 
	/// </summary>
	public sealed class G2ULevelHelp : IGoogle2uDB
	{
		/// <summary>
		/// Each member's integer value, from ID_ShakeIt = 0 to ID_GeneralInside = 19, is used
		/// directly as the index into Rows. This order must therefore match the Add calls in the
		/// constructor. Inserting a member here without inserting its row at the same position
		/// moves every later lookup onto the wrong row's text.
		/// </summary>
		public enum rowIds {
			ID_ShakeIt,
			ID_Transport,
			ID_TapWater,
			ID_Curves,
			ID_WaterTap,
			ID_Tsunami,
			ID_BringHomeWater,
			ID_BringHomeTime,
			ID_BringHomeSpike,
			ID_BringHomeStaticPit,
			ID_BringHomeBoogie,
			ID_BringHomeMirror,
			ID_ThereAndBackAgain,
			ID_TooExcited,
			ID_BringHomeandTransport,
			ID_BringToAndFromStatic,
			ID_TooExcitedDoubleDynamic,
			ID_BringHomeDouble,
			ID_GeneralFeedback,
			ID_GeneralInside,
		}
		
		/// <summary>
		/// Holds the enum member names as strings, in the same order as rowIds. When rows are added
		/// or reordered, keep this array, the enumeration and the constructor's Add calls in step.
		/// </summary>
		public string[] rowNames = new string[]{
			"ID_ShakeIt",
			"ID_Transport",
			"ID_TapWater",
			"ID_Curves",
			"ID_WaterTap",
			"ID_Tsunami",
			"ID_BringHomeWater",
			"ID_BringHomeTime",
			"ID_BringHomeSpike",
			"ID_BringHomeStaticPit",
			"ID_BringHomeBoogie",
			"ID_BringHomeMirror",
			"ID_ThereAndBackAgain",
			"ID_TooExcited",
			"ID_BringHomeandTransport",
			"ID_BringToAndFromStatic",
			"ID_TooExcitedDoubleDynamic",
			"ID_BringHomeDouble",
			"ID_GeneralFeedback",
			"ID_GeneralInside",
		};
		
		/// <summary>
		/// Filled once by the constructor and public and mutable afterwards. Any outside Add,
		/// Remove or Insert changes which row each rowIds value reaches.
		/// </summary>
		public List<G2ULevelHelpRow> Rows = new List<G2ULevelHelpRow>(); // this is so we can access the rows in the asset via a list

		#region Constructor
		
		/// <summary>
		/// The only caller is the nested holder's static field, so one table is built per
		/// application domain. The order of the Add calls below is the contract that the lookups
		/// rely on.
		/// </summary>
		private G2ULevelHelp()
		{

			// Each call passes the row id and then six texts, in English, Spanish, French, German,
			// Danish and Chinese order. The lookups below find rows by list position, not by this
			// id string.
			Rows.Add(new G2ULevelHelpRow("ID_ShakeIt", "The wave should be still at the bottom of the well", "La onda debe ser todavía en la parte inferior del pozo", "La vague devrait être encore au fond du puits", "Die Welle sollte am Boden des Bohrlochs sein noch", "Bølgen bør være stadig på bunden af \u200B\u200Bbrønden", "波应该还是在井的底部"));
			// The \n sequences are real line-break characters inside the stored text, so the
			// displayed hint spans two lines.
			Rows.Add(new G2ULevelHelpRow("ID_Transport", "You need to move the wave into the dark target area. \nRemember to the wave must be still to score points.", "Es necesario mover la ola en la zona de destino oscuro.\nRecuerde que la ola debe ser todavía para ganar puntos.", "Vous devez déplacer la vague dans la zone cible sombre.\nRappelez-vous de la vague doit être encore pour marquer des points.", "Sie müssen die Welle in die dunkle Zielbereich zu bewegen.\nDenken Sie daran, die Welle muss noch sein zu punkten.", "Du er nødt til at flytte den bølge ind i den mørke målområdet.\nHusk at bølgen skal være stadig at score point.", "您需要将波进入黑暗的目标区域。\n请记住，波浪一定还在得分。"));
			// ID_TapWater sits at index 2 and ID_WaterTap at index 4. The names are near mirrors
			// of each other, so check which one you mean when editing either row.
			Rows.Add(new G2ULevelHelpRow("ID_TapWater", "To score most points the entire wave should be moved from one well to another and inside the target area.", "Para anotar más puntos toda la onda debe ser movido de un pozo a otro y dentro de la zona objetivo.", "Pour marquer le plus de points l'ensemble vague devrait être déplacé d'un puits à l'autre et à l'intérieur de la zone cible.", "Für die meisten Punkte die gesamte Welle punkten sollte von einem gut zu einem anderen und innerhalb des Zielbereichs bewegt werden.", "For at score flest point hele bølge bør flyttes fra én brønd til en anden og inde i målområdet.", "得分最高分全波应该被移动从一个井到另一个目标区域内。"));
			Rows.Add(new G2ULevelHelpRow("ID_Curves", "Just try your best.", "Sólo haz todo lo posible.", "Juste essayer de votre mieux.", "Versuchen Sie einfach Ihr Bestes.", "Bare prøv dit bedste.", "尽量吧。"));
			// Index 4, reached by rowIds.ID_WaterTap.
			Rows.Add(new G2ULevelHelpRow("ID_WaterTap", "If you move a dynamic well through a static they combine in size and depth. \nTry to use it to your advantage.", "Si se mueve una dinámica bien a través de una estática que se combinan en tamaño y profundidad.\nTrate de utilizar a su ventaja.", "Si vous déplacez une dynamique bien à travers un statique, ils se combinent dans la taille et la profondeur.\nEssayez d'utiliser à votre avantage.", "Wenn Sie eine dynamische und durch einen statischen bewegen kombinieren sie in Größe und Tiefe.\nVersuchen Sie es zu Ihrem Vorteil nutzen.", "Hvis du flytter en dynamisk godt gennem et statisk de kombinerer i størrelse og dybde.\nPrøv at bruge det til din fordel.", "如果通过静电移动动态以及他们结合在规模和深度。\n尝试用它来你的优势。"));
			Rows.Add(new G2ULevelHelpRow("ID_Tsunami", "Move the wave quickly to avoid the disrupting energy pulse however, make sure the wave remains still upon release inside the target area!", "Mueva la onda rápidamente para evitar el pulso de energía rompiendo sin embargo, asegúrese de que la ola sigue siendo todavía una vez en libertad dentro de la zona de destino!", "Déplacer la vague rapidement pour éviter l'impulsion d'énergie perturbant cependant, assurez-vous que la vague reste lors de la libération à l'intérieur de la zone cible!", "Bewegen Sie die Welle schnell die Störung Energieimpuls jedoch sicher, dass die Welle bleibt noch bei der Freigabe innerhalb des Zielbereichs zu vermeiden!", "Flyt bølgen hurtigt for at undgå at forstyrre energi puls dog sørg bølgen forbliver stadig efter frigivelse inde i målområdet!", "快速移动的浪潮，以避免破坏能量脉冲然而，确保波仍保持在释放后的目标区域内！"));
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeWater", "Collect the wave and bring it into the target area.", "Recoger la onda y lo pongo en la zona objetivo.", "Recueillir la vague et l'amener dans la zone cible.", "Sammeln Sie die Welle und bringen sie in den Zielbereich.", "Opsaml bølge og bringe det ind i målområdet.", "收集波并将其纳入目标区域。"));
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeTime", "Collect the wave and bring it into the target area before the wave is carried away.", "Recoger la onda y lo pongo en el área de destino antes de la ola se deja llevar.", "Recueillir la vague et l'amener dans la zone cible avant que la vague est emporté.", "Sammeln Sie die Welle und bringen sie in den Zielbereich, bevor die Welle weggetragen.", "Saml den bølge, og bringe det ind i målområdet, før bølgen føres væk.", "收集波并把它纳入了目标区域的波被带走了。"));
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeSpike", "Sometimes you need to wait for the right moment, or perhaps you can continue through with the right skills!", "A veces hay que esperar el momento adecuado, o tal vez se puede seguir adelante con los conocimientos adecuados!", "Parfois, vous avez besoin d'attendre le bon moment, ou peut-être vous pouvez continuer à travers avec les bonnes compétences!", "Manchmal braucht man für den richtigen Moment zu warten, oder vielleicht können Sie mit den richtigen Fähigkeiten weiter durch!", "Nogle gange er du nødt til at vente på det rette øjeblik, eller måske kan du fortsætte igennem med de rette kompetencer!", "有时你需要等待合适的时机，或者你可以拥有合适技能继续通过！"));
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeStaticPit", "Throw the wave, though make sure to grab it again!", "Tire a la ola, aunque asegúrese de tomar de nuevo!", "Jeter la vague, mais assurez-vous de le saisir à nouveau!", "Werfen Sie die Welle, wenn auch sicherstellen, dass es wieder zu ergreifen!", "Kast den bølge, men sørg for at få fat i det igen!", "扔波，虽然确保再次抓住它！"));
			// Index 10, reached by rowIds.ID_BringHomeBoogie.
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeBoogie", "The wave is active from the begining - catch it and keep it still before release!", "La ola está activo desde el principio - la atrapa y mantenga inmóvil antes de la liberación!", "La vague est active depuis le début - l'attraper et de le garder encore avant la sortie!", "Die Welle ist von Anfang an aktiv - sie fangen und sie vor der Freigabe noch halten!", "Bølgen er aktiv fra starten - fange den og holde det stadig før release!", "浪潮是从一开始主动 - 抓住它，并发布之前保持它仍然！"));
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeMirror", "Throw or pick up the wave - though don't get too excited!", "El tiro o recoger la onda - aunque no te emociones demasiado!", "Jeter ou ramasser la vague - mais ne soyez pas trop excité!", "Werfen oder die Welle holen - obwohl nicht zu aufgeregt!", "Kast eller afhente den bølge - men ikke får alt for ophidset!", "扔或拿起波 - 虽然不要太激动！"));
			Rows.Add(new G2ULevelHelpRow("ID_ThereAndBackAgain", "Pick up the wave and drop it off.", "Recoge la ola y entregarla.", "Prenez la vague et de le déposer.", "Suchen Sie sich die Welle nach oben und legen Sie es ab.", "Saml den bølge og aflevere den.", "拿起波，并把它关闭。"));
			Rows.Add(new G2ULevelHelpRow("ID_TooExcited", "This is a new one - the atom is now statistically in two places! We want it in one! Shake it into the ground state and release fidelity is high!", "Se trata de uno nuevo - el átomo es ahora estadísticamente en dos lugares! Queremos que en uno! Agitar en el estado fundamental y liberación fidelidad es alta!", "Ceci est un nouveau - l'atome est maintenant statistiquement en deux endroits! Nous voulons en un! Agiter dans l'état du sol et de libérer la fidélité est grande!", "Dies ist ein neues Geschäft - das Atom ist jetzt statistisch in zwei Orten! Wir wollen es in einem! Shake it in den Grundzustand und Release-Treue ist hoch!", "Dette er en ny - atomet er nu statistisk to steder! Vi vil have den i én! Ryst det i grundtilstanden og frigivelse troskab er høj!", "这是一个新 - 原子是现在统计在两个地方！我们希望它在其中！抓住它，到基态，并释放保真度很高！"));
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeandTransport", "Once again the atom is in two positions - combine the wave and release it within the target area.", "Una vez más el átomo está en dos posiciones - combinar la ola y lo liberan dentro del área objetivo.", "Encore une fois l'atome est dans deux positions - combiner la vague et le relâcher dans la zone cible.", "Wieder einmal das Atom in zwei Positionen - die Welle verbinden und lassen Sie ihn im Zielbereich.", "Igen atomet er i to positioner - kombinere bølge og frigive den inden for målområdet.", "再一次的原子是在两个位置 - 结合波和在目标区域内将其释放。"));
			Rows.Add(new G2ULevelHelpRow("ID_BringToAndFromStatic", "It seems like a static well is in the way.", "Parece como un pozo estática está en el camino.", "Il semble comme un bien statique est dans la manière.", "Es scheint wie eine statische gut im Weg ist.", "Det virker som en statisk brønd er i vejen.", "这似乎是一个静态的井是在路上。"));
			// Index 16. Together with the two rows after it, this keeps the list aligned with the
			// final enum members.
			Rows.Add(new G2ULevelHelpRow("ID_TooExcitedDoubleDynamic", "This one we've seen before - now you have a little help with an extra static well if that's even necessary?", "Éste hemos visto antes - ahora usted tiene un poco de ayuda con una estática adicional bien si eso es incluso necesario?", "Celui-ci nous avons vu auparavant - maintenant vous avez un peu d'aide avec un statique supplémentaire et si cela est encore nécessaire?", "Dieser wir zuvor gesehen haben - jetzt können Sie ein wenig Hilfe mit einem zusätzlichen statischen haben gut, wenn das überhaupt noch notwendig?", "Denne ene vi har set før - nu har du lidt hjælp med en ekstra statisk godt, hvis det er endda nødvendigt?", "这一次，我们以前见过 - 现在你有一个额外的静态的帮助不大好，如果这甚至是必要的？"));
			Rows.Add(new G2ULevelHelpRow("ID_BringHomeDouble", "Deliver the wave, though make sure it's not divided between the three wells.", "Entregar la ola, aunque asegurarse de que no está dividido entre los tres pozos.", "Livrer la vague, faire bien sûr que ça ne se divise pas entre les trois puits.", "Geben Sie sich die Welle, wenn auch sicherstellen, dass es nicht zwischen den drei Brunnen geteilt wird.", "Lever den bølge, men sørg for at det er ikke fordelt mellem de tre brønde.", "交付的浪潮，但要确保它不是三口井之间进行分配。"));
			Rows.Add(new G2ULevelHelpRow("ID_GeneralFeedback", "- To complete a level, drag the atom to the rectangle.\n\n- Points are calculated on the state of the atom and time spent transporting it.\n\n- The shape around your finger relates to the state of the atom. When the bar is full, the atom is close to the desired state.", "- Para completar un nivel, arrastre el átomo al rectángulo.\n\n- Los puntos se calculan sobre el estado del átomo y el tiempo dedicado su transporte.\n\n- La forma alrededor de su dedo se relaciona con el estado del átomo. Cuando la barra está llena, el átomo está cerca del estado deseado.", "- Pour terminer un niveau, faites glisser l'atome au rectangle.\n\n- Les points sont calculés sur l'état de l'atome et le temps passé transporter.\n\n- La forme autour de votre doigt se rapporte à l'état de l'atome. Lorsque la barre est pleine, l'atome est proche de l'état désiré.", "- Um ein Level zu beenden, ziehen Sie das Atom auf das Rechteck.\n\n- Die Punkte werden auf den Zustand des Atoms und die Zeit berechnet dafür ausgegeben zu transportieren.\n\n- Die Form um den Finger bezieht sich auf den Zustand des Atoms. Wenn der Balken voll ist, ist das Atom in den gewünschten Zustand zu schließen.", "- For at fuldføre et niveau, skal du trække atom rektanglet.\n\n- Point beregnes om status af atomet og tidsforbrug transportere det.\n\n- Formen omkring din finger vedrører tilstanden af \u200B\u200Batomet. Når bjælken er fuld, atomet er tæt på den ønskede tilstand.", "- 要完成一个关卡，请把原子拖到矩形里。\n\n- 分数根据原子的状态和运送它所用的时间计算。\n\n- 你手指周围的形状与原子的状态有关。当进度条满时，原子接近所需的状态。"));
			// Final row at index 19. It must stay so that the list length equals the 20 enum
			// members; without it, looking up ID_GeneralInside would index past the end of Rows.
			Rows.Add(new G2ULevelHelpRow("ID_GeneralInside", "", "", "", "", "", ""));
		}
		#endregion
		
		#region Singleton Implementation
		
		/// <summary>
		/// Reading this property is what triggers construction. The first read initializes
		/// NestedG2ULevelHelp, and every later read returns the same object.
		/// </summary>
		public static G2ULevelHelp Instance
		{
			// The runtime runs a type's initializer once, even when several threads race on first
			// access, so concurrent first reads all see the single table.
			get { return NestedG2ULevelHelp.instance; }
		}
		#endregion
		
		#region G2U Accessors
		
		// Rows can be fetched by row id or by row name,
		// either as the generic row interface or as the typed row.
		
		public IGoogle2uRow GetGenRow( string in_RowString ) 
		{
			// Stays null when parsing or indexing fails, and that null is what the caller
			// receives.
			IGoogle2uRow row = null;
			try 
			{
				// Enum.Parse is case-sensitive, so "id_shakeit" fails. It also accepts numeric
				// strings: "3" parses to ID_Curves and returns Rows[3]. "25" parses to an
				// undefined value, and Rows[25] then throws ArgumentOutOfRangeException. That
				// exception, like the ArgumentNullException from a null string, derives from
				// ArgumentException and is caught below.
				row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException)
			{
				// The same message is logged for an unknown name, a null string and an
				// out-of-range numeric string.
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// Callers must null-check the result before reading any column.
			return row;	
			
		}
		
		
		/// <summary>
		/// No parsing is done here. The enum value cast to int is the list index, so ID_Tsunami (5)
		/// returns the sixth row added in the constructor.
		/// </summary>
		public IGoogle2uRow GetGenRow( rowIds in_RowID) 
		{
			IGoogle2uRow row = null;		
			try 
			{
				// The result is typed as the generic row interface, so column access goes through
				// that interface rather than the concrete fields.
				row = Rows[(int) in_RowID];
			}
			catch (System.Collections.Generic.KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return row;
		}
		
		/// <summary>
		/// Uses the same index arithmetic as GetGenRow(rowIds) but returns the concrete row type,
		/// so callers can read its fields without a cast.
		/// </summary>
		public G2ULevelHelpRow GetRow( rowIds in_RowID)
		{
			G2ULevelHelpRow row = null;
			
			try 
			{
				// For example, ID_GeneralFeedback (18) returns the nineteenth row, the
				// three-paragraph help text.
				row = Rows[(int) in_RowID];
			}
			catch (System.Collections.Generic.KeyNotFoundException e) {
				Debug.LogError(in_RowID + " not found: " + e.Message);
			}
			return row;
		}

		
		/// <summary>
		/// Follows the same parsing rules as GetGenRow(string), including case sensitivity and
		/// numeric strings, but returns the concrete row type.
		/// </summary>
		public G2ULevelHelpRow GetRow( string in_RowString)
		{
			G2ULevelHelpRow row = null;
			try 
			{
				// A string that parses successfully becomes an int index exactly as in the enum
				// overload.
				row = Rows[(int)System.Enum.Parse(typeof(rowIds), in_RowString)];
			} catch (System.ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			// Null after a logged failure, otherwise the row at the parsed index.
			return row;
		}
		#endregion
		
		/// <summary>
		/// Holder class whose only job is to defer creating the table until Instance is first read.
		/// </summary>
		private class NestedG2ULevelHelp {
			/// <summary>
			/// An explicit static constructor, even an empty one, stops the type from being marked
			/// beforefieldinit. The field below is then initialized on first use of this class, not
			/// at an earlier time the runtime may choose.
			/// </summary>
			static NestedG2ULevelHelp () {}
			/// <summary>
			/// Assigned once during type initialization, and readonly prevents any later
			/// reassignment.
			/// </summary>
			internal static readonly G2ULevelHelp instance = new G2ULevelHelp();
		}
	}
}
