/*
 * Holds a fixed table of user-interface text rows and serves one shared copy of it to callers. The
 * private constructor fills Rows once, and the nested holder class creates that single instance,
 * which Instance then returns. Lookups take either a rowIds value or its name as a string, and
 * both turn into a list index because each enum value's integer equals the row's position in Rows.
 * That only works while the rowIds enum, the rowNames array and the order of the Rows.Add calls
 * stay in step. String lookups that fail are logged with Unity's Debug.LogError and return null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Sealed, with a private constructor, so the only instance is the one created by the nested
	/// holder class and reached through Instance; every caller therefore shares the same Rows list.
	/// </summary>
	public sealed class G2UTextFields : IGoogle2uDB
	{
		/// <summary>
		/// The declaration order here is the lookup key. Each member's implicit integer value
		/// (ID_PLAY = 0, ID_TUTORIAL = 1, up to ID_CONTINUE = 55) is used directly as an index into
		/// Rows. Inserting, removing or reordering a member without making the same change to the
		/// Rows.Add sequence and to rowNames makes every later lookup return a different row.
		/// </summary>
		public enum rowIds
		{
			/// <summary>
			/// ID_PLAY is value 0, so it must stay paired with the first Rows.Add call in the
			/// constructor.
			/// </summary>
			ID_PLAY,
			ID_TUTORIAL,
			ID_TRACKS,
			ID_CREDITS,
			ID_LOGIN,
			ID_LOGOUT,
			ID_CLEAR,
			ID_THE_SCIENCE,
			ID_LOGIN_PROMPT,
			ID_LOGIN_PROMPT_TEXT,
			ID_DISMISS_LOGIN,
			ID_BHW,
			ID_CLICK_HERE,
			ID_BHW_DEPTH,
			ID_LEARN_MORE,
			ID_GOTIT,
			ID_NO_CONNECTION,
			ID_NO_CONNECTION_TITLE,
			ID_ENDTEXT,
			ID_BACKGAME,
			ID_SCIENCE_1_1,
			ID_SCIENCE_1_2,
			ID_SCIENCE_1_3,
			ID_SCIENCE_2_1,
			ID_SCIENCE_2_2,
			ID_SCIENCE_2_3,
			ID_SCIENCE_2_4,
			ID_SCIENCE_3_1,
			ID_SCIENCE_3_2,
			ID_SCIENCE_3_3,
			ID_SCIENCE_3_4,
			ID_SCIENCE_4_1,
			ID_SCIENCE_4_2,
			ID_SCIENCE_4_3,
			ID_SCIENCE_4_4,
			ID_SCIENCE_5_1,
			ID_SCIENCE_5_2,
			ID_SCIENCE_5_3,
			ID_SCIENCE_6_1,
			ID_SCIENCE_6_2,
			ID_RELEASEHINT,
			ID_DRAGHINT,
			ID_HIGHSCORE,
			ID_FIDELITY,
			ID_SCORE,
			ID_TIMELEFT,
			ID_LOGINGUEST,
			ID_NEWSCORE,
			ID_SCORESCR,
			ID_TRYAGA,
			ID_TIME,
			ID_DATA_TRANSMITTED,
			ID_YOUDIDIT,
			ID_PRESSTHISBUTTON,
			ID_TEAMTHANKS,
			ID_CONTINUE,
		}
		;
		
		/// <summary>
		/// Filled only by the constructor, in enum order. Because the field is public and mutable,
		/// any insert, removal or reorder done from outside shifts the positions that GetRow and
		/// GetGenRow rely on. It holds 56 rows, one for each rowIds member.
		/// </summary>
		public List<G2UTextFieldsRow> Rows = new List<G2UTextFieldsRow>();
		/// <summary>
		/// The same 56 names as rowIds, in the same order, so rowNames[(int)id] equals
		/// id.ToString(). An example is rowNames[4] being "ID_LOGIN". This lets a name be found by
		/// position without going through Enum.Parse, but only while this list is kept in step with
		/// the enum when rows change.
		/// </summary>
		public string[] rowNames = new string[] { "ID_PLAY", "ID_TUTORIAL", "ID_TRACKS", "ID_CREDITS", "ID_LOGIN", "ID_LOGOUT", "ID_CLEAR", "ID_THE_SCIENCE", "ID_LOGIN_PROMPT", "ID_LOGIN_PROMPT_TEXT", "ID_DISMISS_LOGIN", "ID_BHW", "ID_CLICK_HERE", "ID_BHW_DEPTH", "ID_LEARN_MORE", "ID_GOTIT", "ID_NO_CONNECTION", "ID_NO_CONNECTION_TITLE", "ID_ENDTEXT", "ID_BACKGAME", "ID_SCIENCE_1_1", "ID_SCIENCE_1_2", "ID_SCIENCE_1_3", "ID_SCIENCE_2_1", "ID_SCIENCE_2_2", "ID_SCIENCE_2_3", "ID_SCIENCE_2_4", "ID_SCIENCE_3_1", "ID_SCIENCE_3_2", "ID_SCIENCE_3_3", "ID_SCIENCE_3_4", "ID_SCIENCE_4_1", "ID_SCIENCE_4_2", "ID_SCIENCE_4_3", "ID_SCIENCE_4_4", "ID_SCIENCE_5_1", "ID_SCIENCE_5_2", "ID_SCIENCE_5_3", "ID_SCIENCE_6_1", "ID_SCIENCE_6_2", "ID_RELEASEHINT", "ID_DRAGHINT", "ID_HIGHSCORE", "ID_FIDELITY", "ID_SCORE", "ID_TIMELEFT", "ID_LOGINGUEST", "ID_NEWSCORE", "ID_SCORESCR", "ID_TRYAGA", "ID_TIME", "ID_DATA_TRANSMITTED", "ID_YOUDIDIT", "ID_PRESSTHISBUTTON", "ID_TEAMTHANKS", "ID_CONTINUE" };
		
		/// <summary>
		/// Runs once, when the nested holder initialises its static field. Each row receives its
		/// name first, then five text values in a fixed column order: English, Spanish, French,
		/// German and Danish, judging by the filled rows. The add order must match rowIds exactly,
		/// because lookups use the position in this list and not the name passed as the first
		/// argument.
		/// </summary>
		private G2UTextFields()
		{
			// This is position 0, matching rowIds.ID_PLAY. Each later Add takes the next index, so
			// the position of any line here equals its enum member's value.
			Rows.Add( new G2UTextFieldsRow( "ID_PLAY", "Play!", "¡Jugar!", "Jouer!", "Spielen!", "Spil" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_TUTORIAL", "Tutorial", "Tutorial", "Tutorial", "Lernprogramm", "Tutorial" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_TRACKS", "Levels", "niveles", "Les niveaux", "Levels", "Baner" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_CREDITS", "Credits", "créditos", "Crédits", "Credits", "Udviklere" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_LOGIN", "Login", "Iniciar sesión", "S'identifier", "Anmeldung", "Log på" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_LOGOUT", "Logout", "Cerrar sesión", "Se déconnecter", "Ausloggen", "Log ud" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_CLEAR", "Clear Progress", "claro Progreso", "Effacer Progress", "Deutliche Fortschritte", "Slet progression" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_THE_SCIENCE", "Science", "Ciencia", "Science", "Wissenschaft", "Videnskab" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_LOGIN_PROMPT", "Looks like you're not logged in.", "Parece que no está conectado.", "On dirait que vous n'êtes pas connecté.", "Sieht aus wie Sie nicht angemeldet sind.", "Ser ud til du ikke er logget ind." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_LOGIN_PROMPT_TEXT", "Please log in to help us make the most of your data.", "Por favor inicie sesión para ayudarnos a hacer la mayor parte de sus datos.", "S'il vous plaît Connectez-vous pour nous aider à tirer le meilleur parti de vos données.", "Bitte melden Sie sich an, um uns helfen, die meisten Ihrer Daten machen.", "Log ind for at hjælpe os med at få mest ud af dine data." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_DISMISS_LOGIN", "Not now", "Ahora no", "Pas maintenant", "Nicht jetzt", "Ikke nu" ) );
			// The embedded \n characters are kept as line breaks in the stored text, so any label
			// showing this row wraps at that point in every language.
			Rows.Add( new G2UTextFieldsRow( "ID_BHW", "Looking for\nBringHomeWater?", "Buscando\nBringHomeWater?", "À la recherche de\nBringHomeWater?", "Auf der Suche nach\nBringHomeWater?", "Leder efter\nBringHomeWater?" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_CLICK_HERE", "Click Here!", "¡Haga clic aquí!", "Cliquez ici!", "Klick hier!", "Klik her!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_BHW_DEPTH", "Data created by players of BringHomeWater, one of our most challenging levels, is featured in Nature, the prestigious science journal.", "Los datos creados por los jugadores de BringHomeWater, uno de nuestros niveles más difíciles, se ofrece en la revista Nature, la revista científica de prestigio.", "Les données créées par les joueurs de BringHomeWater, un de nos niveaux les plus difficiles, est aussi dans la nature, la prestigieuse revue scientifique.", "Daten erstellt von Spielern von BringHomeWater, einer unserer schwierigsten Ebenen, in der Natur, der renommierten Wissenschaftszeitschrift gekennzeichnet.", "Data, skabt af spillere af BringHomeWater, en af ​​vores mest udfordrende niveauer, er fremhævede i Nature, den prestigefyldte videnskabelige tidsskrift." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_LEARN_MORE", "Learn more", "Aprende más", "Apprendre encore plus", "Mehr erfahren", "Lær mere" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_GOTIT", "Got it", "Lo tengo", "Je l'ai", "Ich habs", "Forstået" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_NO_CONNECTION", "Please check your connection and restart the game. Without a connection, the data from your best solutions will not make it to our quantum lab!", "Por favor, compruebe su conexión y reinicie el juego. Sin una conexión, los datos de las mejores soluciones no llegarán a nuestro laboratorio cuántica!", "S'il vous plaît vérifier votre connexion et redémarrez le jeu. Sans une connexion, les données de vos meilleures solutions ne le fera pas à notre laboratoire quantique!", "Bitte überprüfen Sie die Verbindung und das Spiel neu starten. Ohne eine Verbindung, die Daten von Ihrer besten Lösungen machen es zu unserem Quantenlabor nicht!", "Tjek din forbindelse, og genstarte spillet. Uden en forbindelse, vil data fra dine bedste løsninger ikke gøre det til vores kvante lab!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_NO_CONNECTION_TITLE", "No internet connection", "Sin conexión a Internet", "Pas de connexion Internet", "Keine Internetverbindung", "Ingen internetforbindelse" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_ENDTEXT", "Congratulations - you just beat the game! \nContinue playing to generate more data for our quantum computer and look out for more levels to come!", "Felicidades - que acaba de batir el juego!\nSigue jugando para generar más datos para nuestro ordenador cuántico y mirar hacia fuera para más niveles por venir!", "Félicitations - vous venez de battre le jeu!\nContinuez de jouer pour générer plus de données pour notre ordinateur quantique et regarder dehors pour plus de niveaux à venir!", "Herzlichen Glückwunsch - Sie schlagen gerade das Spiel!\nWeiter spielen, um mehr Daten für unsere Quantencomputer erzeugen und für mehr Ebenen schauen zu kommen!", "Tillykke - du skal bare slå spillet!\nFortsæt afspilning til at generere flere data for vores kvantecomputer og se ud for flere niveauer for at komme!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_BACKGAME", "Back to Game", "Volver al juego", "Retour au jeu", "Zurück zum Spiel", "Tilbage til Spil" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_1_1", "Introduction", "Introducción", "introduction", "Einführung", "Introduktion" ) );
			// A multi-paragraph entry: \n\n gives a blank line between paragraphs and \n a single
			// break. All five language columns follow the same break pattern, so layouts sized for
			// one language break in the same places for the others.
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_1_2", "Quantum Moves is based on a simulation of a real trapped atom. \n\nWhenever you play the game, you create data describing the movement of the atom. \nPhysicists use this data to improve the core operations of a real quantum computer, which is currently under construction at Evsano University in Denmark.", "Quantum Mueve se basa en una simulación de un átomo de verdadero atrapado.\n\nCada vez que se juega el juego, se crean datos que describen el movimiento del átomo.\nLos físicos utilizan estos datos para mejorar las operaciones básicas de un ordenador cuántico real, que está actualmente en construcción en la Universidad de Evsano en Dinamarca.", "Quantique se déplace est basé sur une simulation d'un atome réel piégé.\n\nChaque fois que vous jouez le jeu, vous créez des données décrivant le mouvement de l'atome.\nLes physiciens utilisent ces données pour améliorer les opérations de base d'un véritable ordinateur quantique, qui est actuellement en construction à l'Université d'Evsano au Danemark.", "Quantum bewegt, wird auf der Grundlage einer Simulation eines echten gefangen Atom.\n\nJedes Mal, wenn Sie das Spiel spielen, erstellen Sie Daten, die die Bewegung des Atoms zu beschreiben.\nDie Physiker nutzen diese Daten, um die Kernaktivitäten eines echten Quantencomputer zu verbessern, die derzeit an der Universität Evsano in Dänemark im Bau ist.", "Quantum Flytter er baseret på en simulering af en reel fanget atom.\n\nNår du spiller spillet, du opretter data, der beskriver bevægelsen af ​​atomet.\nFysikere bruger disse data til at forbedre de centrale operationer af en rigtig kvantecomputer, som i øjeblikket er under opførelse ved Evsano Universitet i Danmark." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_1_3", "Quantum physics is a complex theory and atoms behave in surprising ways in the quantum scale. This leads to the exciting gameplay of Quantum Moves. \n\nTackle the challenges, learn how atoms behave and and you too can become a master of the atom—we know you can do it!\n", "La física cuántica es una teoría compleja y los átomos se comportan de manera sorprendente en la escala cuántica. Esto lleva a la emocionante juego de movimientos de Quantum.\n\nHacer frente a los retos, aprender cómo se comportan los átomos y, y usted también puede convertirse en un maestro del átomo-sabemos que puede hacerlo!\n", "La physique quantique est une théorie complexe et les atomes se comportent de manière surprenante à l'échelle quantique. Cela conduit au gameplay passionnant de Moves Quantum.\n\nRelever les défis, apprendre comment les atomes se comportent et et vous pouvez vous aussi devenir un maître de l'atome, nous savons que vous pouvez le faire!\n", "Die Quantenphysik ist eine komplexe Theorie und Atome in überraschender Weise in der Quantenskala verhalten. Dies führt dazu, spannendes Gameplay von Quantum Moves.\n\nUmgang mit den Herausforderungen, lernen, wie sich Atome verhalten und, und Sie können auch ein Meister des atom wir wissen, dass Sie es tun können!\n", "Kvantefysik er en kompleks teori og atomer opfører sig overraskende måder i kvante skala. Dette fører til den spændende gameplay af Quantum Moves.\n\nTackle udfordringerne, lære, hvordan atomer opfører sig og og du også kan blive en mester af atomet-vi ved, du kan gøre det!\n" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_2_1", "Atom", "Átomo", "Atome", "Atom", "Atom" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_2_2", "The main character of Quantum Moves is a single atom. \nIn the game the atom is shown as an atomic wave function — a mathematical object describing all possible locations and energies of the atom.", "El personaje principal de movimientos de Quantum es un solo átomo.\nEn el juego del átomo se muestra como una función de onda atómica - un objeto matemático que describe todas las posibles ubicaciones y las energías del átomo.", "Le personnage principal de Moves Quantum est un seul atome.\nDans le jeu de l'atome est représenté comme une fonction d'onde atomique - un objet mathématique décrivant tous les endroits et les énergies possibles de l'atome.", "Die Hauptfigur von Quantum Moves ist ein einzelnes Atom.\nIm Spiel ist das Atom als atomare Wellenfunktion gezeigt - ein mathematisches Objekt beschreiben alle möglichen Standorte und Energien des Atoms.", "Hovedpersonen af ​​Quantum Moves er et enkelt atom.\nI spillet atomet er vist som en atomar bølgefunktion - en matematisk objekt, der beskriver alle mulige steder og energier af atomet." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_2_3", "In the world of atoms nothing is certain, and when nothing is certain, everything is possible! \nThis is why the wave function is actually a more accurate description of an atom than the little billiard ball you may have encountered in high school text books.", "En el mundo de los átomos no hay nada seguro, y cuando no hay nada seguro, todo es posible!\nEsta es la razón por la función de onda es en realidad una descripción más exacta de un átomo que la pequeña bola de billar que puede haber encontrado en los libros de texto de secundaria.", "Dans le monde des atomes rien est certain, et quand rien est certain, tout est possible!\nCeci est la raison pour laquelle la fonction d'onde est en fait une description plus précise d'un atome que la petite boule de billard, vous avez peut-être rencontré dans les manuels du secondaire.", "In der Welt der Atome ist nichts sicher, und wenn nichts sicher ist, alles ist möglich!\nAus diesem Grund ist die Wellenfunktion tatsächlich eine genauere Beschreibung eines Atoms als der kleine Billardkugel ist, dass Sie in der High School Text Bücher angetroffen haben.", "I en verden af ​​atomer intet er sikkert, og når intet er sikkert, alt er muligt!\nDet er derfor, den bølge funktion er faktisk en mere præcis beskrivelse af et atom end den lille billardkugle du måske har stødt på i high school lærebøger." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_2_4", "The wave function behaves like a slightly unusual liquid when it is moved around. \n\nThe road to success is\u00A0getting a feel for how the atomic wave function responds to your movement. \nOnce you tackle this, you can pat yourself on the back and say that you can solve quantum physics problems!\u00A0", "La función de onda se comporta como un líquido ligeramente inusual cuando se mueve alrededor.\n\nEl camino al éxito es conseguir una idea de cómo la función de onda atómica responde a su movimiento.\nUna vez que hacer frente a esto, se puede palmadita en la espalda y decir que pueda solucionar los problemas de la física cuántica!", "La fonction d'onde se comporte comme un liquide un peu inhabituel quand il est déplacé.\n\nLa route du succès devient une idée de la façon dont la fonction d'onde atomique répond à votre mouvement.\nUne fois que vous abordez cela, vous pouvez vous tape sur le dos et dire que vous pouvez résoudre des problèmes de physique quantique!", "Die Wellenfunktion verhält sich wie eine etwas ungewöhnliche Flüssigkeit, wenn es um bewegt wird.\n\nDer Weg zum Erfolg ist immer ein Gefühl dafür, wie die atomare Wellenfunktion auf Ihre Bewegung reagiert.\nSobald Sie dies angehen, können Sie sich auf die Schulter klopfen und sagen, dass man die Quantenphysik Probleme lösen kann!", "Bølgefunktionen opfører sig som en lidt usædvanlig væske, når den flyttes rundt.\n\nVejen til succes er at få en fornemmelse for, hvordan den atomare bølgefunktionen reagerer på dine bevægelser.\nNår du tackle dette, kan du klappe dig selv på skulderen og sige, at du kan løse kvante fysik problemer!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_3_1", "Potential", "Potencial", "Potentiel", "Potenzial", "Potentiel" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_3_2", "To manipulate the atom, you actually control the energy potential.\n\nIn Quantum Moves the energy potential is indicated by the line running across the screen. \nThis is the landscape that the atomic wave function moves in. ", "Para manipular el átomo, en realidad se controla el potencial energético.\n\nEn Quantum Mueve el potencial de energía se indica mediante la línea que va a través de la pantalla.\nEste es el paisaje que la función de onda se mueve en atómica.", "Pour manipuler l'atome, vous avez réellement contrôler le potentiel énergétique.\n\nDans Quantum Déplace le potentiel énergétique est indiqué par la ligne en cours d'exécution à travers l'écran.\nCeci est le paysage que la fonction d'onde atomique se déplace.", "Um das Atom manipulieren, kontrollieren Sie tatsächlich das Energiepotenzial.\n\nIn Quantum Verschiebt das Energiepotential durch die Linie über den Bildschirm läuft angezeigt wird.\nDies ist die Landschaft, die die atomaren Wellenfunktion bewegt in.", "For at manipulere atomet, du faktisk kontrollere potentielle energi.\n\nI Quantum Flytter energipotentiale er angivet med linien kører hen over skærmen.\nDette er det landskab, det atomare bølgefunktion bevæger sig i." ) );
			// Only the English column has text here, and the four translated columns are empty
			// literals. A caller asking this row for a non-English column gets an empty string,
			// not the English text.
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_3_3", "The atom is attracted to lower levels of energy, which means that the atomic wave function will flow down slopes in the potential.\n\nBy dragging the circled controller below the potential you can shape parts of the landscape. \nThis is the tool you need for making your quantum move!", "", "", "", "" ) );
			// Position 30, matching rowIds.ID_SCIENCE_3_4. The science rows run from
			// ID_SCIENCE_1_1 at 20 to ID_SCIENCE_6_2 at 39, grouped by the first number, with the
			// _1 row of each group holding a short heading.
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_3_4", "In the laboratory, the landscape (the slopes and the dips) are created by laser beams.\n\nThe changes you make to the landscape correspond to changing the position and the intensity of a laser beam in our quantum computer experiment.", "En el laboratorio, el paisaje (las pistas y las salsas) son creados por rayos láser.\n\nLos cambios que realice en el paisaje corresponden a la evolución de la posición y la intensidad de un haz de láser en nuestro experimento ordenador cuántico.", "Dans le laboratoire, le paysage (les pentes et les trempettes) sont créés par des faisceaux laser.\n\nLes modifications apportées au paysage correspondent à l'évolution de la position et l'intensité d'un faisceau laser dans notre expérience de l'ordinateur quantique.", "Im Labor der Landschaft (die Pisten und die Dips) durch Laserstrahlen erzeugt.\n\nDie Änderungen, die Sie in die Landschaft machen entsprechen, die Position zu verändern und die Intensität eines Laserstrahls in unserem Quantencomputer Experiment.", "I laboratoriet er landskabet (skråninger og dips) skabt af laserstråler.\n\nDe ændringer, du foretager i landskabet, svarer til at ændre positionen og intensiteten af ​​en laserstråle i vores kvantecomputer eksperiment." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_4_1", "Fidelity", "Fidelidad", "fidélité", "Treue", "Troskab" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_4_2", "As you control the energy landscape and the motion of the atomic wave function, we set up a challenge for you to solve!\n\nYour mission is to move the atom from a start position to an end position. \n\nWhat’s more, your score will be determined by the fidelity. ", "Como controlar el panorama de la energía y el movimiento de la función de onda atómica, hemos creado un reto para que usted pueda resolver!\n\nSu misión es mover el átomo a partir de una posición inicial a una posición final.\n\nLo que es más, su puntuación será determinado por la fidelidad.", "Comme vous contrôlez le paysage énergétique et le mouvement de la fonction d'onde atomique, nous mettons en place un défi pour vous de résoudre!\n\nVotre mission est de déplacer l'atome à partir d'une position de départ à une position finale.\n\nDe plus, votre score sera déterminé par la fidélité.", "Wie Sie die Energielandschaft und die Bewegung der atomaren Wellenfunktion zu steuern, stellen wir eine Herausforderung für Sie bis zu lösen!\n\nIhre Mission ist es, das Atom von einer Startposition zu einer Endposition zu bewegen.\n\nWas mehr ist, wird Ihre Punktzahl durch die Treue bestimmt werden.", "Som du styre energien landskabet og bevægelsen af ​​atomare bølgefunktion, vi oprettet en udfordring for dig at løse!\n\nDin mission er at flytte atomet fra en startposition til en slutposition.\n\nHvad mere er, vil din score blive bestemt af troskab." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_4_3", "Fidelity is a measure for determining how closely your wave function resembles a target wave function. \n\nIn most cases, the target shape is exactly the same shape as the wave function has at the beginning. ", "La fidelidad es una medida para determinar cuánto se parece su función de onda a una función de onda objetivo.\n\nEn la mayoría de los casos, la forma objetivo es exactamente la misma que tiene la función de onda al principio.", "La fidélité est une mesure qui détermine à quel point votre fonction d'onde ressemble à une fonction d'onde cible.\n\nDans la plupart des cas, la forme cible est exactement la même que celle de la fonction d'onde au début.", "Die Treue ist ein Maß dafür, wie sehr Ihre Wellenfunktion einer Zielwellenfunktion ähnelt.\n\nIn den meisten Fällen hat die Zielform genau dieselbe Form wie die Wellenfunktion am Anfang.", "Troskab er et mål for, hvor meget din bølgefunktion ligner en målbølgefunktion.\n\nI de fleste tilfælde har målformen nøjagtig samme form, som bølgefunktionen har i begyndelsen." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_4_4", "Reach the target by keeping the shape stable as you move the atom, or learn how to stabilise the unstable wave function. \n\nWe’re excited to see the clever solutions you come up with!", "Alcanzar el objetivo, manteniendo la forma estable a medida que mueve el átomo, o aprender cómo estabilizar la función de onda inestable.\n\nEstamos muy contentos de ver las soluciones inteligentes que llegar a!", "Atteindre la cible en gardant la forme stable que vous vous déplacez l'atome, ou apprendre à stabiliser la fonction d'onde instable.\n\nNous sommes ravis de voir les solutions intelligentes que vous venez avec!", "Erreichen Sie das Ziel, indem die Form stabil zu halten, wie Sie das Atom zu bewegen, oder lernen, wie man die instabile Wellenfunktion zu stabilisieren.\n\nWir freuen uns, die clevere Lösungen, um zu sehen Sie kommen mit!", "Nå målet ved at holde formen stabil som du flytter atom, eller lære at stabilisere den ustabile bølgefunktion.\n\nVi er glade for at se de smarte løsninger, du kommer op med!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_5_1", "Ultimate goal", "Meta final", "But ultime", "Ultimatives Ziel", "Ultimative mål" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_5_2", "In the basement of Evsano University, Denmark, we are working on an experimental setup for trapping hundreds of atoms in a complex landscape of dips in energy potentials. \n\nThe data you create when you play Quantum Moves helps us transport and manipulate the atoms in this construction.", "En el sótano de la Universidad de Evsano, Dinamarca, estamos trabajando en un montaje experimental para la captura de cientos de átomos en un paisaje complejo de salsas en los potenciales de energía.\n\nLos datos se crea cuando se juega Quantum Mueve nos ayuda el transporte y la manipulación de los átomos en esta construcción.", "Au sous-sol de l'Université d'Evsano, au Danemark, nous travaillons sur un dispositif expérimental pour piéger des centaines d'atomes dans un paysage complexe de trempettes des potentiels d'énergie.\n\nLes données que vous créez lorsque vous jouez Quantum Déplace nous aide le transport et de manipuler les atomes dans cette construction.", "Im Keller von der Universität Evsano, Dänemark, arbeiten wir an einem Versuchsaufbau für Hunderte von Atomen in einer komplexen Landschaft taucht in Energiepotentiale Trapping.\n\nDie Daten, die Sie erstellen, wenn Sie spielen Quantum Verschiebt hilft uns, den Transport und die Atome in dieser Konstruktion zu manipulieren.", "I kælderen i Evsano Universitet, Danmark, arbejder vi på en forsøgsopstilling til at indfange hundredvis af atomer i et komplekst landskab af dips i energi potentialer.\n\nDe data, du opretter, når du spiller Quantum Flytter hjælper os med transport og manipulere atomerne i denne konstruktion." ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_5_3", "These are the first steps towards creating a large scale quantum computer, and we believe that the wisdom of the crowd will help us get there.\n\nWe are truly grateful that you are helping us, and we hope you are having fun pushing the boundaries of science!", "Estos son los primeros pasos hacia la creación de una computadora cuántica a gran escala, y creemos que la sabiduría de la multitud nos ayudará a conseguir allí.\n\nEstamos muy agradecidos que nos está ayudando, y esperamos que se divierten empujando los límites de la ciencia!", "Ce sont les premiers pas vers la création d'un ordinateur quantique à grande échelle, et nous croyons que la sagesse de la foule va nous aider à y arriver.\n\nNous sommes vraiment reconnaissants que vous nous aidez, et nous espérons que vous vous amusez repousser les limites de la science!", "Dies sind die ersten Schritte in Richtung auf eine groß angelegte Quantencomputer zu schaffen, und wir glauben, dass die Weisheit der Masse uns dort helfen.\n\nWir sind wirklich dankbar, dass Sie uns helfen, und wir hoffen, Sie haben Spaß die Grenzen der Wissenschaft drängen!", "Disse er de første skridt i retning at skabe en storstilet kvantecomputer, og vi mener, at visdom crowd vil hjælpe os med at komme der.\n\nVi er virkelig taknemmelige for, at du hjælper os, og vi håber, at du har det sjovt skubbe grænserne for videnskab!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_6_1", "Find us online", "Visítenos en línea", "Retrouvez-nous en ligne", "Finden Sie uns Online", "Find os online" ) );
			// Like ID_SCIENCE_3_3, this row fills only the English column and passes empty strings
			// for the other four.
			Rows.Add( new G2UTextFieldsRow( "ID_SCIENCE_6_2", "If you would like to learn even more and read about the science behind the game as well as try out our other projects come and visit us online at:", "", "", "", "" ) );
			// The rows from here on are short labels and hints, several ending in a colon,
			// presumably so a value can be shown after them. The colon is part of the stored
			// string in every language.
			Rows.Add( new G2UTextFieldsRow( "ID_RELEASEHINT", "Release to get points", "Liberar para conseguir puntos", "Relâchez pour obtenir des points", "Lassen Sie Punkte zu bekommen", "Slip for at få point" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_DRAGHINT", "Drag this", "arrastre este", "Faites glisser ce", "Ziehen Sie diese", "træk dette" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_HIGHSCORE", "High Score", "Puntuación más alta", "Score élevé", "Highscore", "Højeste score" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_FIDELITY", "Fidelity:", "Fidelidad:", "Fidélité:", "Treue:", "Troskab:" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCORE", "Score:", "Puntuación:", "But:", "Ergebnis:", "score:" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_TIMELEFT", "Time remaining:", "Tiempo restante:", "Temps restant:", "Verbleibende Zeit:", "Resterende tid:" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_LOGINGUEST", "Click here to save your score!", "Haga clic aquí para guardar tu puntuación!", "Cliquez ici pour enregistrer votre score!", "Klicken Sie hier, um Ihre Punkte zu speichern!", "Klik her for at gemme din score!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_NEWSCORE", "New High Score", "Nuevo record", "Nouveau record", "Neuer Highscore", "Ny High Score" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_SCORESCR", "Score Screen", "pantalla de puntuación", "Score écran", "Score Display", "score Screen" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_TRYAGA", "Play Again", "Juega de nuevo", "Play Again", "Spiel nochmal", "Spil igen" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_TIME", "Time:", "Hora:", "Temps:", "Zeit:", "Tid:" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_DATA_TRANSMITTED", "Data transmitted:", "Los datos transmitidos:", "Les données transmises:", "Daten übertragen:", "Indberettede data:" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_YOUDIDIT", "You did it!", "¡Lo hiciste!", "Tu l'as fait!", "Du hast es geschafft!", "Du gjorde det!" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_PRESSTHISBUTTON", "Press this button to continue", "Presione este botón para continuar", "Appuyez sur ce bouton pour continuer", "Drücken Sie diese Taste, um fortzufahren", "Tryk på denne knap for at fortsætte" ) );
			Rows.Add( new G2UTextFieldsRow( "ID_TEAMTHANKS", "...and the rest of the amazing MelvaRo team", "... Y el resto del equipo MelvaRo increíble", "... Et le reste de l'équipe étonnante MelvaRo", "... Und der Rest des erstaunlichen MelvaRo Team", "... Og resten af ​​den fantastiske MelvaRo teamet" ) );
			// Last row, at index 55, matching rowIds.ID_CONTINUE. A new row appended after it must
			// also be appended to the end of rowIds and rowNames.
			Rows.Add( new G2UTextFieldsRow( "ID_CONTINUE", "Continue", "Continuar", "Continuer", "Fortsetzen", "Blive ved" ) );
		}
	
		/// <summary>
		/// Returns the one shared instance. The first access triggers type initialisation of the
		/// nested holder, and the runtime runs that initialisation once even under concurrent
		/// access. After that, every call returns the same object with its already-filled Rows.
		/// </summary>
		public static G2UTextFields Instance
		{
			get
			{
				// Reading the holder's static field is what runs the private constructor. Until
				// then no rows are built.
				return NestedG2UTextFields.instance; 
			}
		}
		
		/// <summary>
		/// Looks a row up by its enum name and returns it through the IGoogle2uRow interface, which
		/// G2UTextFieldsRow must convert to implicitly for the assignment below to compile. It
		/// behaves the same as GetRow(string) apart from the return type.
		/// </summary>
		public IGoogle2uRow GetGenRow( string in_RowString )
		{
			IGoogle2uRow row = null;
			try
			{
				// Enum.Parse here is case-sensitive. For example, "ID_LOGIN" gives
				// rowIds.ID_LOGIN, cast to 4, which returns Rows[4], while "id_login" throws and
				// is logged. Parse also accepts a numeric string, so "4" reaches the same row. A
				// number such as "99" parses but fails at the list index with
				// ArgumentOutOfRangeException. A null argument throws ArgumentNullException. Both
				// of those derive from ArgumentException, so the catch below handles them too.
				row = Rows[(int)System.Enum.Parse( typeof( rowIds ), in_RowString )];
			}
			catch (System.ArgumentException)
			{
				// The error is logged and not rethrown, so the caller receives null and must check
				// for it before using the row.
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			// Holds either the row found or null when any ArgumentException was caught above.
			return row;
		}
		/// <summary>
		/// This overload skips parsing and turns the enum value straight into a list index,
		/// returning the row through the IGoogle2uRow interface.
		/// </summary>
		public IGoogle2uRow GetGenRow( rowIds in_RowID )
		{
			IGoogle2uRow row = null;
			try
			{
				// The cast gives the member's declared position. For example, rowIds.ID_CONTINUE
				// is 55, the last index in a 56-row list. The result is correct only while the
				// rowIds order matches the order of the Rows.Add calls.
				row = Rows[(int)in_RowID];
			}
			catch( System.Collections.Generic.KeyNotFoundException e )
			{
				Debug.LogError( in_RowID + " not found: " + e.Message );
			}
			return row;
		}
		/// <summary>
		/// Same index lookup as GetGenRow(rowIds), but returns the concrete G2UTextFieldsRow type.
		/// Callers can then reach its fields without casting from the interface.
		/// </summary>
		public G2UTextFieldsRow GetRow( rowIds in_RowID )
		{
			G2UTextFieldsRow row = null;
			try
			{
				// Position lookup. For example, rowIds.ID_SCIENCE_2_1 is 23, so this returns the
				// 24th row added, the one passed "ID_SCIENCE_2_1" as its name.
				row = Rows[(int)in_RowID];
			}
			catch( System.Collections.Generic.KeyNotFoundException e )
			{
				Debug.LogError( in_RowID + " not found: " + e.Message );
			}
			return row;
		}
		/// <summary>
		/// String lookup returning the concrete row type. It uses the same parsing rules as
		/// GetGenRow(string): case-sensitive names or numeric strings, with any ArgumentException
		/// logged and null returned.
		/// </summary>
		public G2UTextFieldsRow GetRow( string in_RowString )
		{
			G2UTextFieldsRow row = null;
			try
			{
				// The name becomes the enum value and then the index. For example, "ID_TIME" gives
				// 50, which returns Rows[50]. The string passed to each row's constructor is never
				// compared here, so a row added in the wrong position would be returned without
				// any error.
				row = Rows[(int)System.Enum.Parse( typeof( rowIds ), in_RowString )];
			}
			catch (System.ArgumentException)
			{
				// The caught error is turned into a log entry that names the input string, and the
				// method then falls through to return null.
				Debug.LogError( in_RowString + " is not a member of the rowIds enumeration." );
			}
			// Either the matched row or null; callers must handle null before using the result.
			return row;
		}
		
		/// <summary>
		/// Holder type whose only job is to own the static instance. Keeping the field here ties
		/// the constructor call to the first read through Instance, not to other uses of the outer
		/// class.
		/// </summary>
		class NestedG2UTextFields
		{
			/// <summary>
			/// Static readonly, so it is assigned exactly once during type initialisation and
			/// cannot be replaced afterwards. The object's Rows list itself can still be changed,
			/// since the field is public.
			/// </summary>
			internal static readonly G2UTextFields instance = new G2UTextFields();
		}
		
	}
}
