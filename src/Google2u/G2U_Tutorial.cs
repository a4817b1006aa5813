/*
 * Holds a fixed table of tutorial texts, with one row per text id and one string per language
 * column in the order en, es, fr, de, da. G2UTutorial builds all fifteen rows in its private
 * constructor, adding them in the same order as the rowIds enum, so an enum value cast to int is
 * that row's list index. Callers reach the single shared table through Instance and fetch a row by
 * enum value or by name with GetRow or GetGenRow. They then read a cell by column position or
 * column id through G2UTutorialRow. A name that cannot be parsed into a row is logged with Unity's
 * Debug.LogError, and the lookup returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
    /// <summary>
    /// One row of the table; the attribute lets Unity serialize its public text fields.
    /// </summary>
    [Serializable]
    public class                                   G2UTutorialRow : IGoogle2uRow
    {
        /// <summary>
        /// The five fields are the row's cells, and their declaration order is the column order 0
        /// to 4 used by the index accessors and by ToString.
        /// </summary>
        public             string                  _en;
        public             string                  _es;
        public             string                  _fr;
        public             string                  _de;
        public             string                  _da;

        /// <summary>
        /// __ID is accepted but never stored, so a row does not know its own id; its identity is
        /// only its position in Rows. Every text is trimmed, so leading and trailing whitespace is
        /// dropped, for example the final "\n" of ID_HELP0. Calling Trim on a null argument throws
        /// a NullReferenceException.
        /// </summary>
        public             G2UTutorialRow(
                                                   string __ID,
                                                   string __en,
                                                   string __es,
                                                   string __fr,
                                                   string __de,
                                                   string __da)
        {
            _en = __en.Trim();
            _es = __es.Trim();
            _fr = __fr.Trim();
            _de = __de.Trim();
            _da = __da.Trim();
        }

        //
        // IGoogle2uRow implementation - allows indexed access to a row's cells
        //
        public          int                        Length {
                                                        // Fixed at 5 to match the five text fields and the
                                                        // cases 0 to 4 in GetStringDataByIndex; both must
                                                        // change together if a language column is added.
                                                        get { return 5; }
                                                   }
        /// <summary>
        /// Delegates to GetStringDataByIndex, so row[7] or row[-1] returns an empty string instead
        /// of throwing.
        /// </summary>
        public          string                     this[int i] {
                                                        get { return GetStringDataByIndex(i); }
                                                   }

        //
        // Accessors by index or by colId
        //
        public          string                     GetStringDataByIndex(int index)
        {
            // Starts as string.Empty so an index with no matching case falls through the switch
            // and returns an empty string.
            string                                 returnString = string.Empty;

            // Case numbers follow the field order: 0 is en, 1 is es, 2 is fr, 3 is de and 4 is da;
            // for example, row[3] returns the German text.
            switch(index)
            {
                case 0: returnString = _en.ToString(); break;
                case 1: returnString = _es.ToString(); break;
                case 2: returnString = _fr.ToString(); break;
                case 3: returnString = _de.ToString(); break;
                case 4: returnString = _da.ToString(); break;
            }
            return returnString;
        }

        /// <summary>
        /// Looks up a cell by its column id. The switch compares strings exactly, so "en" matches
        /// but "EN", "en-US" or null return an empty string. Calling ToString on a string returns
        /// that same string.
        /// </summary>
        public          string                     GetStringData(string colID)
        {
            string                                 returnString = string.Empty;

            switch(colID)
            {
                case "en": returnString = _en.ToString(); break;
                case "es": returnString = _es.ToString(); break;
                case "fr": returnString = _fr.ToString(); break;
                case "de": returnString = _de.ToString(); break;
                case "da": returnString = _da.ToString(); break;
            }
            return returnString;
        }

        //
        // ToString to aid with debugging
        //
        public          override string             ToString()
        {
            // Builds one line in the form "{en : ...} {es : ...} {fr : ...} {de : ...} {da : ...}
            // ", which ends with a space, for logging a whole row at once.
            string                                 output = string.Empty;

            output += "{en : " + _en.ToString() + "} ";
            output += "{es : " + _es.ToString() + "} ";
            output += "{fr : " + _fr.ToString() + "} ";
            output += "{de : " + _de.ToString() + "} ";
            output += "{da : " + _da.ToString() + "} ";
            return output;
        }
    }

    /// <summary>
    /// Sealed, with a private constructor, so the nested holder class is the only place an instance
    /// is created.
    /// </summary>
    public sealed class                            G2UTutorial : IGoogle2uDB
    {
        /// <summary>
        /// The numeric value of each id is the index of its row in Rows; for example, ID_LEVEL0 is
        /// 0, ID_TITLE0 is 5, ID_BUTTON is 10 and ID_HELP3 is 14. A new id must be added here at
        /// the same position as its Rows.Add call in the constructor, or lookups return the wrong
        /// row.
        /// </summary>
        public enum                                rowIds
        {
            ID_LEVEL0,
            ID_LEVEL1,
            ID_LEVEL2,
            ID_LEVEL3,
            ID_LEVEL4,
            ID_TITLE0,
            ID_TITLE1,
            ID_TITLE2,
            ID_TITLE3,
            ID_TITLE4,
            ID_BUTTON,
            ID_HELP0,
            ID_HELP1,
            ID_HELP2,
            ID_HELP3
        }

        /// <summary>
        /// Lists the same names as rowIds, in the same order. None of the lookup methods in this
        /// class read it; they parse names against the enum instead.
        /// </summary>
        public          string[]                   rowNames = {
                                                        "ID_LEVEL0",
                                                        "ID_LEVEL1",
                                                        "ID_LEVEL2",
                                                        "ID_LEVEL3",
                                                        "ID_LEVEL4",
                                                        "ID_TITLE0",
                                                        "ID_TITLE1",
                                                        "ID_TITLE2",
                                                        "ID_TITLE3",
                                                        "ID_TITLE4",
                                                        "ID_BUTTON",
                                                        "ID_HELP0",
                                                        "ID_HELP1",
                                                        "ID_HELP2",
                                                        "ID_HELP3"
                                                   };

        /// <summary>
        /// A public, mutable list. The index-equals-enum rule holds only while no caller inserts,
        /// removes or reorders entries.
        /// </summary>
        public          List<G2UTutorialRow>       Rows = 
                                                   new List<G2UTutorialRow>();

        /// <summary>
        /// Each Add passes the row id followed by the five texts in column order en, es, fr, de,
        /// da. The order of these calls defines the row indices that rowIds relies on.
        /// </summary>
        private                                    G2UTutorial()
        {
            // The LEVEL rows, at indices 0 to 4, hold the longer texts with paragraph breaks
            // written as "\n\n".
            Rows.Add(
                new G2UTutorialRow(
                    "ID_LEVEL0",
                    "Your goal is to get as many stars as possible for each level. Let's begin by picking them up!\n\nMove the curved line (the potential) with your finger and drag it over the stars to pick them up.",
                    "Su objetivo es conseguir el mayor número posible de estrellas para cada nivel. Vamos a empezar por recogerlos!\n\nMover la línea curva (el potencial) con el dedo y se arrastra sobre las estrellas para recogerlos.",
                    "Votre but est d\'obtenir autant d\'étoiles que possible pour chaque niveau. Commençons par les ramasser!\n\nDéplacer la ligne courbe (le potentiel) avec votre doigt et faites-le glisser sur les étoiles pour les ramasser.",
                    "Ihr Ziel ist es, so viele Sterne wie möglich für jede Stufe zu erhalten. Lassen Sie uns beginnen, sie durch Abnehmen!\n\nBewegen Sie die gekrümmte Linie (das Potential) mit dem Finger und ziehen Sie die Sterne über sie zu holen.",
                    "Dit mål er at få så mange stjerner som muligt for hvert niveau. Lad os begynde med at samle dem op!\n\nFlyt den buede linje (potentielle) med fingeren og trække det over stjernerne at samle dem op."
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_LEVEL1",
                    "Great job! Your goal is still to get all the stars - however, notice now the wave on top of the line!\n\nThe wave represents an atom, the main character of all the Quantum Moves challenges!\n\nSee if you can keep it still while you collect the stars.",
                    "¡Gran trabajo! Su objetivo sigue siendo conseguir todas las estrellas - Sin embargo, observe ahora la onda en la parte superior de la línea!\n\nLa onda representa un átomo, el personaje principal de todos los desafíos Quantum Mueve!\n\nA ver si puedes mantenerlo quieto mientras recoja las estrellas.",
                    "Bon travail! Votre but est toujours d\'obtenir toutes les étoiles - cependant, notez maintenant la vague au-dessus de la ligne!\n\nL\'onde représente un atome, le personnage principal de tous les Quantum Déplace défis!\n\nVoyez si vous pouvez le garder encore pendant que vous collectez les étoiles.",
                    "Gut gemacht! Ihr Ziel ist es immer noch alle Sterne zu bekommen - aber bemerken nun die Welle auf der Linie!\n\nDie Welle ein Atom darstellt, bewegt sich die Hauptfigur aller Quantum Herausforderungen!\n\nSehen Sie, wenn Sie es noch halten können, während Sie die Sterne zu sammeln.",
                    "Godt arbejde! Dit mål er stadig at få alle stjernerne - dog bemærke nu den bølge på toppen af \u200B\u200Bden linje!\n\nBølgen repræsenterer et atom, hovedpersonen af \u200B\u200Balle Quantum Moves udfordringer!\n\nSe om du kan holde det stille, mens du indsamle stjerner."
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_LEVEL2",
                    "You did it! Now one of the stars has been placed in the top bar. The bar indicates a physics concept called \"fidelity\".\n\nYour task is to collect all three stars like before.\n\nHowever, to claim the star on the bar you must keep the wave still!",
                    "¡Lo hiciste! Ahora una de las estrellas ha sido colocado en la barra superior. La barra indica un concepto de la física llamada \"fidelidad\".\n\nSu tarea es recoger las tres estrellas como antes.\n\nSin embargo, para reclamar la estrella de la barra se debe mantener la ola todavía!",
                    "Tu l\'as fait! Maintenant, l\'une des étoiles a été placé dans la barre supérieure. La barre indique un concept de physique appelé «fidélité».\n\nVotre tâche est de recueillir tous les trois étoiles comme avant.\n\nCependant, la revendication de l\'étoile sur la barre, vous devez toujours garder la vague!",
                    "Du hast es geschafft! Jetzt ist einer der Sterne wurde in der oberen Leiste platziert. Der Balken zeigt eine Physik-Konzept \"Treue\" genannt.\n\nIhre Aufgabe ist es, alle drei Sterne wie vor zu sammeln.\n\nUm jedoch den Stern auf der Bar behaupten, dass Sie die Welle noch halten müssen!",
                    "Du gjorde det! Nu er en af \u200B\u200Bstjernerne er blevet placeret i den øverste linje. Baren angiver en fysik koncept kaldet \"troskab\".\n\nDin opgave er at indsamle alle tre stjerner som før.\n\nMen for at gøre krav på stjerne på bar du skal holde den bølge stadig!"
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_LEVEL3",
                    "That was awesome! This time, the wave must be released within the smaller box - as before, fill the bar to earn the stars.\n\nFidelity is roughly a comparison of the current shape of the wave to a perfectly stable wave in the dark box.",
                    "¡Eso fue asombroso! Esta vez, la onda debe ser liberado dentro de la caja más pequeña - como antes, rellenar la barra de ganar las estrellas.\n\nLa fidelidad es más o menos una comparación de la forma actual de la onda de una onda perfectamente estable en la caja oscura.",
                    "C\'était génial! Cette fois, la vague doit être libérée dans la petite boîte - comme avant, remplir la barre pour gagner les étoiles.\n\nFidelity est à peu près une comparaison de la forme actuelle de l\'onde à une onde parfaitement stable dans la zone sombre.",
                    "Das war wunderbar! Dieses Mal muss die Welle innerhalb des kleineren Feld freigegeben werden - wie zuvor, füllen Sie die Bar, die Sterne zu verdienen.\n\nFidelity ist in etwa ein Vergleich der aktuellen Form der Welle auf eine völlig stabile Welle im dunklen Kasten.",
                    "Det var fedt! Denne gang skal den bølge frigives inden for mindre boks - som før, fylde baren for at tjene stjernerne.\n\nFidelity er omtrent en sammenligning af den aktuelle form af bølgen til et helt stabilt bølge i mørke kasse."
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_LEVEL4",
                    "Well done! Now all of the stars have been moved to the bar and the game has begun for real! \n\nCan you collect all three stars in the coming levels - and maybe even beat the high score?",
                    "¡Bien hecho! Ahora todas las estrellas han sido trasladados a la barra y el juego ha comenzado de verdad!\n\n¿Se puede recoger las tres estrellas en los próximos niveles - y tal vez incluso superar la puntuación más alta?",
                    "Bien joué! Maintenant, toutes les étoiles ont été déplacés à la barre et le jeu a commencé pour de vrai!\n\nPouvez-vous recueillir les trois étoiles dans les niveaux à venir - et peut-être même battre le meilleur score?",
                    "Gut gemacht! Jetzt alle Sterne wurden an der Bar bewegt und das Spiel hat für echte begonnen!\n\nKönnen Sie alle drei Sterne in den nächsten Ebenen zu sammeln - und vielleicht sogar um den Highscore zu schlagen?",
                    "Godt klaret! Nu er alle stjernerne er blevet flyttet til baren og spillet er begyndt for alvor!\n\nKan du samle alle tre stjerner i de kommende niveauer - og måske endda slå den høje score?"
                )
            );
            // The TITLE rows, at indices 5 to 9, hold short headings in the same five-column
            // layout.
            Rows.Add(
                new G2UTutorialRow(
                    "ID_TITLE0",
                    "Welcome to Quantum Moves!",
                    "Bienvenido a Mueve Quantum!",
                    "Bienvenue sur Moves Quantum!",
                    "Willkommen bei Quantum Moves!",
                    "Velkommen til Quantum Moves!"
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_TITLE1",
                    "Propagating Wavefunction",
                    "Difusión de la Función de Ondas",
                    "Propagation Wavefunction",
                    "Pflanzgutwellenfunktion",
                    "Plantemateriale bølgefunktionen"
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_TITLE2",
                    "Fidelity",
                    "Fidelidad",
                    "fidélité",
                    "Treue",
                    "Troskab"
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_TITLE3",
                    "Positional Fidelity",
                    "posicional fidelidad",
                    "positionnel Fidelity",
                    "Positional Fidelity",
                    "Positional Fidelity"
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_TITLE4",
                    "The Game Begins!",
                    "¡Comienza el juego!",
                    "Le jeu commence!",
                    "Das Spiel beginnt!",
                    "The Game Begins!"
                )
            );

            // Index 10 holds a single short label in each language.
            Rows.Add(
                new G2UTutorialRow(
                    "ID_BUTTON",
                    "Got it",
                    "Lo tengo",
                    "Je l\'ai",
                    "Ich habs",
                    "Forstået"
                )
            );

            // The HELP rows, at indices 11 to 14, hold hint texts; the trailing "\n" here is
            // removed by the row constructor's Trim.
            Rows.Add(
                new G2UTutorialRow(
                    "ID_HELP0",
                    "The curved line must touch all of the stars to turn them permanently yellow. \n",
                    "La línea curva debe tocar todas las estrellas para que se conviertan de forma permanente de color amarillo.\n",
                    "La ligne courbe doit toucher toutes les étoiles pour les transformer jaune en permanence.\n",
                    "Die gekrümmte Linie müssen alle Sterne berühren sie dauerhaft gelb.\n",
                    "Den buede linie skal røre alle de stjerner for at slå dem permanent gul.\n"
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_HELP1",
                    "Like the in previous task, your curved line must touch the stars at least once.\n\nFor now, just ignore the wave on top of the line.",
                    "Al igual que el anterior en la tarea, su línea curva debe tocar las estrellas al menos una vez.\n\nPor ahora, simplemente ignorar la onda en la parte superior de la línea.",
                    "Comme la précédente dans la tâche, votre ligne courbe doit toucher les étoiles au moins une fois.\n\nPour l\'instant, simplement ignorer la vague au-dessus de la ligne.",
                    "Wie die in vorherigen Aufgabe, muss Ihre geschwungene Linie, die Sterne berühren mindestens einmal.\n\nDenn jetzt, ignorieren einfach die Welle auf der Linie.",
                    "Ligesom i tidligere opgave, skal din buede linje røre stjernerne mindst én gang.\n\nFor nu, bare ignorere bølge på toppen af \u200B\u200Bden linje."
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_HELP2",
                    "Be carefull not to lose the wave in order to earn the star on the top bar.\n\nIf the wave is totally still and shaped as it is in the beginning, the bar will be completely filled.",
                    "Tenga cuidado de no perder la onda con el fin de ganar la estrella en la barra superior.\n\nSi la onda es totalmente todavía y de forma, ya que es en el principio, la barra se llena completamente.",
                    "Attention à ne pas perdre la vague afin de gagner l\'étoile sur la barre supérieure.\n\nSi l\'onde est totalement immobile et en forme comme au début, la barre est complètement remplie.",
                    "Seien Sie vorsichtig die Welle nicht zu verlieren, um den Stern auf der oberen Leiste zu verdienen.\n\nWenn die Welle völlig still ist und geformt, wie es am Anfang ist, wird der Balken vollständig gefüllt.",
                    "Vær forsigtig ikke at miste den bølge for at tjene stjernen på den øverste linje.\n\nHvis den bølge er fuldstændig stille og formet som det er i begyndelsen, vil søjlen fyldes helt."
                )
            );

            Rows.Add(
                new G2UTutorialRow(
                    "ID_HELP3",
                    "Try your best to counteract the movement of the wave and to stabilize the wave if you start to lose it.\n\nRemember to drag the wave into the bright area before relasing.",
                    "Haga su mejor esfuerzo para contrarrestar el movimiento de la ola y para estabilizar la ola si comienza a perderla.\n\nRecuerde que debe arrastrar la onda en el área brillante antes relasing.",
                    "Faites de votre mieux pour contrer le mouvement de la vague et de stabiliser l\'onde si vous commencez à perdre.\n\nRappelez-vous de faire glisser la vague dans la zone lumineuse avant relasing.",
                    "Versuchen Sie Ihr Bestes, um die Bewegung der Welle entgegen zu wirken und die Welle zu stabilisieren, wenn Sie es zu verlieren beginnen.\n\nDenken Sie daran, die Welle in den hellen Bereich zu ziehen, bevor relasing.",
                    "Prøv dit bedste for at modvirke bevægelse af den bølge og stabilisere den bølge, hvis du begynder at miste det.\n\nHusk at trække den bølge ind i den lyse område før relasing."
                )
            );
        }

        /// <summary>
        /// Returns the one instance held by the nested class. The CLR runs that class's static
        /// initializer a single time, even with concurrent callers, so the table is built once and
        /// shared by all callers.
        /// </summary>
        public static G2UTutorial              Instance {
                                                   get { return NestedG2UTutorial.instance; }
                                               }

        /// <summary>
        /// A separate holder class, so the table is built when this class's static field is first
        /// needed rather than when G2UTutorial itself is first touched.
        /// </summary>
        class NestedG2UTutorial {
            internal static readonly G2UTutorial instance = new G2UTutorial();
        }

        /// <summary>
        /// Maps a row name to the enum with Enum.Parse, which is case-sensitive in this overload,
        /// and casts the result to a list index; for example, "ID_TITLE2" becomes 7 and returns
        /// Rows[7]. The ArgumentException catch also covers ArgumentNullException for a null name
        /// and ArgumentOutOfRangeException, so a numeric string such as "99" is logged and returns
        /// null instead of throwing.
        /// </summary>
        public          IGoogle2uRow           GetGenRow(string in_RowString)
        {
            IGoogle2uRow                          returnRow = null;

            try
            {
                // Parse, cast and list access all happen inside the try, so a failure at any step
                // leaves returnRow null.
                returnRow = Rows[(int)((rowIds) Enum.Parse(typeof(rowIds), in_RowString))];
            }
            catch(ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return returnRow;
        }

        /// <summary>
        /// Skips parsing and casts the enum value straight to the list index; for example, ID_HELP3
        /// gives 14. The row is returned as the interface type for code that reads cells only
        /// through the indexer or GetStringData.
        /// </summary>
        public          IGoogle2uRow           GetGenRow(rowIds in_RowID)
        {
            IGoogle2uRow                          returnRow = null;

            try
            {
                returnRow = Rows[(int) in_RowID];
            }
            catch(System.Collections.Generic.KeyNotFoundException Ex)
            {
                Debug.LogError(in_RowID + " not found: " + Ex.Message);
            }
            return returnRow;
        }

        /// <summary>
        /// The same index lookup as GetGenRow(rowIds), but typed as G2UTutorialRow so callers can
        /// read the language fields directly.
        /// </summary>
        public          G2UTutorialRow             GetRow(rowIds in_RowID)
        {
            G2UTutorialRow                           returnRow = null;

            try
            {
                returnRow = Rows[(int) in_RowID];
            }
            catch(System.Collections.Generic.KeyNotFoundException Ex)
            {
                Debug.LogError(in_RowID + " not found: " + Ex.Message);
            }
            return returnRow;
        }

        /// <summary>
        /// The same parse-then-index path as GetGenRow(string), including the logging and null
        /// return on an unparseable name, but typed as G2UTutorialRow.
        /// </summary>
        public          G2UTutorialRow             GetRow(string in_RowString)
        {
            G2UTutorialRow                           returnRow = null;

            try
            {
                returnRow = Rows[(int)((rowIds) Enum.Parse(typeof(rowIds), in_RowString))];
            }
            catch(ArgumentException)
            {
                Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
            }
            return returnRow;
        }
    }
}//<-- namespace Google2u
