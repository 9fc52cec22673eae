/*
 * Holds the game's interface strings in two lists, one Spanish and one English, built once in the
 * constructor and shared through the static langInstance. Entries are paired by position: the
 * string at a given index in one list must be the translation of the string at the same index in
 * the other. Each list has 34 entries, indexes 0 to 33, so adding, removing or reordering an entry
 * in only one list shifts every later pairing.
 */
using System.Collections.Generic;

public class Languages
{
    public List<string> SpanishText;
    public List<string> EnglishText;

    public Languages()
    {
        // Index 0 of each list is the name of the other language. LanguajegeSelector requests
        // index 0 for its label after each toggle, so the label always names the language the next
        // press switches to.
        List<string> SpanishTextT = new List<string>();
        SpanishTextT.Add("English");
        SpanishTextT.Add("Modo Normal");
        SpanishTextT.Add("Contra Reloj");
        SpanishTextT.Add("Cargar Partida");
        SpanishTextT.Add("Inicio");
        SpanishTextT.Add("Opciones");
        SpanishTextT.Add("Más Apps");
        SpanishTextT.Add("Calificar");
        SpanishTextT.Add("Recordar");
        SpanishTextT.Add("No calificar");
        SpanishTextT.Add("¿Cargar partida?");
        SpanishTextT.Add("Si");
        SpanishTextT.Add("No");
        SpanishTextT.Add("Seleccionar Cantidad");
        SpanishTextT.Add("Piezas");
        SpanishTextT.Add("Rotar");
        SpanishTextT.Add("Empezar");
        SpanishTextT.Add("Efectos");
        SpanishTextT.Add("Música");
        SpanishTextT.Add("Continuar");
        SpanishTextT.Add("Menú");
        SpanishTextT.Add("Mezclar");
        SpanishTextT.Add("Ocultar Imagen");
        SpanishTextT.Add("Mostrar Bordes");
        SpanishTextT.Add("Fin del tiempo");
        SpanishTextT.Add("Repetir");
        // Index 26 repeats index 6 with different capitalization. Both lists do this, and removing
        // either entry would shift every later index by one.
        SpanishTextT.Add("Más apps");
        SpanishTextT.Add("¡Victoria!");
        SpanishTextT.Add("Siguiente");
        SpanishTextT.Add("Mostrar Imagen");
        SpanishTextT.Add("Ocultar Bordes");
        SpanishTextT.Add("Modo de Carga");
        SpanishTextT.Add("Califícanos");
        // Index 33 is the longest string. A Text component showing it must be large enough in both
        // languages.
        SpanishTextT.Add("Para seguir creciendo, necesitamos tu calificación, gracias.");
        SpanishText = SpanishTextT;
        List<string> EnglishTextT = new List<string>();
        EnglishTextT.Add("Español");
        EnglishTextT.Add("Normal Mode");
        EnglishTextT.Add("Time Attack");
        EnglishTextT.Add("Load Data");
        EnglishTextT.Add("Home");
        EnglishTextT.Add("Options");
        EnglishTextT.Add("More Apps");
        EnglishTextT.Add("Rate");
        EnglishTextT.Add("Remember");
        EnglishTextT.Add("Not Rate");
        EnglishTextT.Add("Load save data?");
        EnglishTextT.Add("Yes");
        EnglishTextT.Add("No");
        EnglishTextT.Add("Select Size");
        EnglishTextT.Add("Token");
        EnglishTextT.Add("Rotation");
        EnglishTextT.Add("Start");
        EnglishTextT.Add("Sound Efects");
        EnglishTextT.Add("Music");
        EnglishTextT.Add("Resume");
        EnglishTextT.Add("Menu");
        EnglishTextT.Add("Scatter");
        EnglishTextT.Add("Hide Image");
        EnglishTextT.Add("Show Edges");
        EnglishTextT.Add("Out of time");
        EnglishTextT.Add("Replay");
        EnglishTextT.Add("More apps");
        EnglishTextT.Add("Victory!");
        EnglishTextT.Add("Next");
        EnglishTextT.Add("Show Image");
        EnglishTextT.Add("Hide Edges");
        EnglishTextT.Add("Load Mode");
        EnglishTextT.Add("Rate Us");
        EnglishTextT.Add("In order to continue growing we need your rating, thank you.");
        EnglishText = EnglishTextT;
    }

    /// <summary>
    /// Created when the class is first used. Every caller shares this single instance and its two
    /// lists.
    /// </summary>
    public static Languages langInstance = new Languages();
}
