/*
 * Checks the menus in two ways. MenuTests runs the built host in a new process through Host.Play
 * or Host.PlayOn. It cuts the printed output into one piece per `show` with Play.Shows and reads
 * single object lines with Play.Last. MenuRuleTests calls the language tables and the Valorar
 * component in this process instead. Tests that depend on state kept between starts pass one data
 * folder to several PlayOn calls, so each later process reads what the earlier one wrote. An index
 * into shows counts the `show` commands of its script from zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// After 1.5 seconds the splash is still up and the menu is not. One second later the splash is
    /// gone and the English menu text shows. Two key presses print the "animation Fondo" line just
    /// once, which Assert.Single checks over every output line.
    /// </summary>
    [Fact]
    public void TheSplashGoesOnToTheIntroMenuAndTheFirstKeyPlaysTheAnimationOnce()
    {
        string output = Host.Play("wait 1.5", "show", "wait 1", "show", "key", "key");
        string[] shows = Play.Shows(output);

        Assert.NotNull(Play.Last(shows[0], "Splash"));
        Assert.Null(Play.Last(shows[0], "Menu"));
        Assert.Null(Play.Last(shows[1], "Splash"));
        Assert.Equal("Normal Mode: text \"Normal Mode\"", Play.Last(shows[1], "Normal Mode"));
        Assert.Single(output.Split('\n'), "animation Fondo");
    }

    /// <summary>
    /// Each mode is opened from the intro and left through Home. A one-second wait follows each
    /// click so the screen change ends before `show`.
    /// </summary>
    [Fact]
    public void EachModeHasItsTitleAndScoreIcon()
    {
        string output = Host.Play("wait 3", "click Normal Mode", "wait 1", "show", "click Home", "wait 1", "click Load Data", "wait 1", "show", "click Home", "wait 1", "click Time Attack", "wait 1", "show");
        string[] shows = Play.Shows(output);

        Assert.Equal("Title: text \"Normal Mode\"", Play.Last(shows[0], "Title"));
        Assert.Equal("Icon: image GoldStar color (1, 1, 1, 1)", Play.Last(shows[0], "Icon"));
        Assert.Equal("Title: text \"Load Mode\"", Play.Last(shows[1], "Title"));
        Assert.Equal("Icon: image GoldStar color (1, 1, 1, 1)", Play.Last(shows[1], "Icon"));
        Assert.Equal("Title: text \"Time Attack\"", Play.Last(shows[2], "Title"));
        Assert.Equal("Icon: image Cup color (1, 1, 1, 1)", Play.Last(shows[2], "Icon"));
    }

    /// <summary>
    /// The second folder is Landscapes, and it prints a Lock child. Clicking it leaves the folder
    /// list up with no Back button. The chosen tab prints the colour (1, 0.8, 0, 1) while Category
    /// stays white. Opening Animals gives three image items and Back; Back and Own Puzzle list two
    /// folders again.
    /// </summary>
    [Fact]
    public void BrowsingOpensAFreeFolderOnlyAndTheTabsAndButtonsLeadBack()
    {
        string output = Host.Play("wait 3", "click Normal Mode", "wait 1", "click FolderItem(Clone)#2", "wait 0.1", "show", "click In Progress", "show", "click FolderItem(Clone)#1", "wait 0.1", "show", "click Back", "wait 0.1", "click Own Puzzle", "show", "click Home", "wait 0.1", "show");
        string[] shows = Play.Shows(output);

        Assert.Contains("FolderItem(Clone): texture Animals/1\n    Name: text \"Animals\"\n  FolderItem(Clone): texture Landscapes/1\n    Name: text \"Landscapes\"\n    Lock\n", shows[0]);
        Assert.Null(Play.Last(shows[0], "Back"));
        Assert.Equal("In Progress: text \"In Progress\" image color (1, 0.8, 0, 1)", Play.Last(shows[1], "In Progress"));
        Assert.Equal("Category: text \"Category\" image color (1, 1, 1, 1)", Play.Last(shows[1], "Category"));
        Assert.Equal("Title: text \"Animals\"", Play.Last(shows[2], "Title"));
        Assert.NotNull(Play.Last(shows[2], "Back"));
        Assert.Equal(3, shows[2].Split('\n').Count(l => l.StartsWith("  ImageItem(Clone): texture Animals/")));
        Assert.Equal(2, shows[3].Split('\n').Count(l => l.StartsWith("  FolderItem(Clone)")));
        Assert.Equal("Own Puzzle: text \"Own Puzzle\" image color (1, 0.8, 0, 1)", Play.Last(shows[3], "Own Puzzle"));
        Assert.Equal("Category: text \"Category\" image color (1, 1, 1, 1)", Play.Last(shows[3], "Category"));
        Assert.NotNull(Play.Last(shows[4], "Valorar"));
    }

    [Fact]
    public void TheLanguageSwitchesEveryScreenAndIsKeptAcrossRestarts()
    {
        string data = Host.NewDataFolder();
        // Play.ToSizePanel loses its leading "wait 3" because this script has already waited.
        // Then(Play.Start, "show") binds to the overload taking an array plus more commands.
        string spanish = Host.PlayOn(data, new[] { "wait 3", "click Language", "show" }.Then(Play.ToSizePanel("Normal Mode").Skip(1).ToArray()).Then("show").Then(Play.Start, "show"));
        // This restart reuses the folder, so it opens in Spanish; one Language click returns to
        // English.
        string restarted = Host.PlayOn(data, "wait 3", "show", "click Language", "show");
        string[] shows = Play.Shows(spanish);

        Assert.Equal("Normal Mode: text \"Modo Normal\"", Play.Last(shows[0], "Normal Mode"));
        Assert.Equal("Language: text \"English\"", Play.Last(shows[0], "Language"));
        Assert.Equal("Start: text \"Empezar\"", Play.Last(shows[1], "Start"));
        Assert.Equal("Home: text \"Inicio\"", Play.Last(shows[1], "Home"));
        Assert.Equal("Edges: text \"Mostrar Bordes\"", Play.Last(shows[2], "Edges"));
        Assert.Equal("Image: text \"Ocultar Imagen\"", Play.Last(shows[2], "Image"));
        Assert.Equal("Time Attack: text \"Contra Reloj\"", Play.Last(Play.Shows(restarted)[0], "Time Attack"));
        Assert.Equal("Time Attack: text \"Time Attack\"", Play.Last(Play.Shows(restarted)[1], "Time Attack"));
    }

    /// <summary>
    /// While Sound is off, the Show Ads click and the folder click print no "sound " line in the
    /// span up to the second `show`. That span also holds Music being turned off. The final toggles
    /// and Show Ads click print their lines in the order that EndsWith checks.
    /// </summary>
    [Fact]
    public void TheOptionsSilenceTheEffectsAndPauseTheMusic()
    {
        string output = Host.Play("wait 3", "click Normal Mode", "wait 1", "click Options", "show", "toggle Sound", "click Show Ads", "click FolderItem(Clone)#1", "toggle Music", "click Close Options", "click Options", "show", "toggle Sound", "toggle Music", "click Show Ads");
        string[] shows = Play.Shows(output);

        Assert.Equal("Sound: text \"Sound Efects\" on", Play.Last(shows[0], "Sound"));
        Assert.Equal("Music: text \"Music\" on", Play.Last(shows[0], "Music"));
        Assert.Contains("ad interstitial shown", shows[0]);
        Assert.DoesNotContain("\nsound ", shows[0]);
        Assert.Equal("Sound: text \"Sound Efects\" off", Play.Last(shows[1], "Sound"));
        Assert.Equal("Music: text \"Music\" off", Play.Last(shows[1], "Music"));
        Assert.EndsWith("sound Music\nShowads clicked\nsound Button\nad interstitial shown\n", output);
    }

    /// <summary>
    /// Three starts share one data folder. The first start shows no prompt. The second shows it,
    /// Remember hides it, and a return to Home brings it back. Rate then opens the store page. The
    /// third start shows no prompt.
    /// </summary>
    [Fact]
    public void TheRatePromptComesFromTheSecondStartUntilRated()
    {
        string data = Host.NewDataFolder();
        string first = Host.PlayOn(data, "wait 3", "show");
        string second = Host.PlayOn(data, "wait 3", "show", "click Remember", "show", "click Normal Mode", "wait 1", "click Home", "wait 1", "show", "click Rate");
        string third = Host.PlayOn(data, "wait 3", "show");
        string[] shows = Play.Shows(second);

        Assert.Null(Play.Last(first, "Rate Popup"));
        Assert.Equal("Texto: text \"In order to continue growing we need your rating, thank you.\"", Play.Last(shows[0], "Texto"));
        Assert.Null(Play.Last(shows[1], "Rate Popup"));
        Assert.NotNull(Play.Last(shows[2], "Rate Popup"));
        Assert.EndsWith("open URL https://store.example/app/puzzle/rate\n", second);
        Assert.Null(Play.Last(third, "Rate Popup"));
    }

    /// <summary>
    /// The run must begin with the music sound and the push registration. Exactly two banner lines
    /// appear in the whole run.
    /// </summary>
    [Fact]
    public void TheLinksAdsAndPushGoThroughTheirServices()
    {
        string output = Host.Play("wait 3.5", "click More Apps", "click Normal Mode", "wait 1.2", "click Show Ads");

        Assert.StartsWith("sound Music\npush registered puzzle-app\n", output);
        Assert.Equal(2, output.Split('\n').Count(l => l == "ad banner shown"));
        Assert.Contains("open URL https://store.example/developer/more-apps\n", output);
        Assert.EndsWith("ad interstitial shown\n", output);
    }
}

/// <summary>
/// Runs in this process under the "engine" collection, so xUnit does not run it in parallel with
/// the other classes of that collection.
/// </summary>
[Collection("engine")]
public class MenuRuleTests
{
    /// <summary>
    /// One index must pick the same text in both lists, so the counts have to match. _text(true, …)
    /// reads the Spanish list. Index 0 holds the name of the other language, which the Language
    /// button prints.
    /// </summary>
    [Fact]
    public void EachTextHasTheSameIndexInBothLanguagesAndIndexZeroNamesTheOther()
    {
        Assert.Equal(Languages.langInstance.EnglishText.Count, Languages.langInstance.SpanishText.Count);
        Assert.Equal("Español", LanguageManager.languageInstance._text(false, 0));
        Assert.Equal("English", LanguageManager.languageInstance._text(true, 0));
        Assert.Equal("Load Mode", LanguageManager.languageInstance._text(false, 31));
        Assert.Equal("Modo de Carga", LanguageManager.languageInstance._text(true, 31));
    }

    /// <summary>
    /// With "Entrado" at 2, Start shows the popup. After NoValorar, a Valorar built later starts
    /// with it hidden.
    /// </summary>
    [Fact]
    public void NotRateHidesThePromptForGood()
    {
        Application.persistentDataPath = Host.NewDataFolder();
        PlayerPrefs.SetInt("Entrado", 2);
        Valorar valorar = Prompt();

        Assert.True(valorar.fondo.activeSelf);
        valorar.NoValorar();
        Assert.False(valorar.fondo.activeSelf);
        Assert.False(Prompt().fondo.activeSelf);
    }

    /// <summary>
    /// Builds the least a Valorar needs: a hidden Rate Popup with a Texto Text child and one
    /// idiomas string. It then sends Start by message, as the engine would.
    /// </summary>
    static Valorar Prompt()
    {
        Valorar valorar = new GameObject("Valorar").AddComponent<Valorar>();
        valorar.fondo = new GameObject("Rate Popup");
        valorar.fondo.SetActive(false);
        new GameObject("Texto").AddComponent<Text>().transform.SetParent(valorar.fondo.transform);
        valorar.idiomas = new[] { "rate us" };
        Engine.SendMessage(valorar, "Start");
        return valorar;
    }
}
