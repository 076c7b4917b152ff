/*
 * Drives the app the way a user would, through typed commands to Host.Run: tap, swipe, wait,
 * escape and lang. The resulting scene is read back through Shown and Values, which pick out the
 * screen lines for one object name. Start marks the intro as seen unless told otherwise, so most
 * tests open on the exercise list. The tests cover the intro, the tabs, list order and favourites,
 * the detail page, links, the selector, and unknown input.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs done as a user does them: typed lines on the example's scene.</summary>
public class SceneTests : AppTest {

    [Fact]
    public void IntroShowsFourSlidesOnFirstStartOnly() {
        // NextButton taps and swipes each advance one slide. After three moves the fourth and last
        // slide is showing, with only the last pager dot on and the button reading "Let's go". A
        // further tap closes the intro.
        using (var host = Start(introSeen: false)) {
            Assert.Equal(new[] { "Welcome" }, Values(host, "IntroTitle"));
            host.Run("tap NextButton");
            host.Run("swipe");
            host.Run("tap NextButton");
            Assert.Equal(new[] { "Favourites" }, Values(host, "IntroTitle"));
            Assert.Equal(new[] { "intro_sheep_3" }, Values(host, "IntroSheep"));
            Assert.Equal(new[] { "page_off", "page_off", "page_off", "page_on" }, Enumerable.Range(0, 4).SelectMany(i => Values(host, "Pager_" + i)));
            Assert.Equal(new[] { "Let's go" }, Values(host, "NextText"));
            host.Run("tap NextButton");
            Assert.Empty(Shown(host, "IntroTitle"));
        }
        // A second host on the same prefs file skips the intro, so completing it was saved.
        using (var host = new Host()) {
            Assert.Empty(Shown(host, "IntroTitle"));
        }
    }

    [Fact]
    public void TabShowsItsPageTitleAndColours() {
        using var host = Start();
        // The selected tab uses its "_on" sprite and red text, while the others use "_off" and
        // grey. The page title is the tab's text upper-cased. The selector page shows a hint and
        // no list entries.
        host.Run("tap Tab_1");
        Assert.Equal(new[] { "SELECTOR" }, Values(host, "Title"));
        Assert.NotEmpty(Shown(host, "Hint"));
        Assert.Empty(Shown(host, "Name"));
        Assert.Equal(new[] { "tab_1_on" }, Values(host, "Tab_1"));
        Assert.Equal(new[] { "SELECTOR, " + Constants.Instance.RedColor }, Shown(host, "Tab_1_Text"));
        Assert.Equal(new[] { "tab_0_off" }, Values(host, "Tab_0"));
        Assert.Equal(new[] { "EXERCISES, " + Constants.Instance.GreyColor }, Shown(host, "Tab_0_Text"));
    }

    [Fact]
    public void ListShowsFavouritesFirstThenById() {
        using var host = Start();
        // Walking starts as the only favourite and leads the list. The rest follow in the order of
        // their icon numbers, 1, 2 and 4.
        Assert.Equal(new[] { "Walking", "Breathing", "Stretching", "Falling asleep" }, Values(host, "Name"));
        Assert.Equal(new[] { "icon_3", "icon_1", "icon_2", "icon_4" }, Values(host, "Icon"));
        Assert.Single(Shown(host, "StarFull"));
    }

    [Fact]
    public void StarInTheListTogglesResortsAndRebindsTheEntries() {
        using var host = Start();
        // Star and Entry take 1-based positions in the list as it currently stands. Star 4 marks
        // Falling asleep as a favourite, and it joins Walking ahead of the rest. Star 1 then
        // unmarks Walking, which moves to the end. Entry 4 then opens Walking, so the rows are
        // rebound to the new order.
        host.Run("tap Star 4");
        Assert.Equal(new[] { "Walking", "Falling asleep", "Breathing", "Stretching" }, Values(host, "Name"));
        Assert.Equal(2, Shown(host, "StarFull").Length);
        host.Run("tap Star 1");
        Assert.Equal(new[] { "Falling asleep", "Breathing", "Stretching", "Walking" }, Values(host, "Name"));
        host.Run("tap Entry 4");
        Assert.Equal(new[] { "WALKING" }, Values(host, "Title"));
    }

    [Fact]
    public void EntryOpensItsDetailPageWithThePictureInTheSlotOfItsFormat() {
        using var host = Start();
        // The detail page shows its texts, the book name, a tinted background and the book image.
        // The picture appears only in the slot matching the exercise's format: square for
        // Breathing, portrait for Stretching (Entry 3). The tab bar is hidden while the detail
        // page is open.
        host.Run("tap Entry 2");
        Assert.Equal(new[] { "BREATHING" }, Values(host, "Title"));
        Assert.Equal(new[] { "Three deep breaths." }, Values(host, "Summary"));
        Assert.Equal(new[] { "Breathe in slowly and out again, three times." }, Values(host, "ExerciseText"));
        Assert.Equal(new[] { "Works anywhere, even standing." }, Values(host, "More"));
        Assert.Equal(new[] { "From the book Kopf hoch" }, Values(host, "Origin"));
        Assert.Equal(new[] { "background, RGBA(0.784, 0.902, 0.788, 1.000)" }, Shown(host, "Background"));
        Assert.Equal(new[] { "book_0" }, Values(host, "BookImage"));
        Assert.Equal(new[] { "picture_1" }, Values(host, "SquarePicture"));
        Assert.Empty(Shown(host, "PortraitPicture"));
        Assert.Empty(Shown(host, "Tab_0"));
        host.Run("tap BackButton");
        host.Run("tap Entry 3");
        Assert.Equal(new[] { "picture_2" }, Values(host, "PortraitPicture"));
        Assert.Empty(Shown(host, "SquarePicture"));
    }

    [Fact]
    public void HeaderStarTogglesTheFavouriteWithAToast() {
        using var host = Start();
        host.Run("tap Entry 2");
        Assert.Empty(Shown(host, "FavoriteFull"));
        // Every toggle shows a toast. It is still up at 1.4 s and gone by 1.6 s. Three toggles
        // leave Breathing as a favourite, so back on the list it comes before Walking.
        host.Run("tap FavoriteButton");
        Assert.Equal(new[] { "star_full" }, Values(host, "FavoriteFull"));
        Assert.Equal(new[] { "Added to favourites" }, Values(host, "ToastText"));
        host.Run("wait 1.4");
        Assert.NotEmpty(Shown(host, "ToastText"));
        host.Run("wait 0.2");
        Assert.Empty(Shown(host, "ToastText"));
        host.Run("tap FavoriteButton");
        Assert.Empty(Shown(host, "FavoriteFull"));
        Assert.Equal(new[] { "Removed from favourites" }, Values(host, "ToastText"));
        host.Run("tap FavoriteButton");
        host.Run("tap BackButton");
        Assert.Equal(new[] { "Breathing", "Walking", "Stretching", "Falling asleep" }, Values(host, "Name"));
    }

    [Fact]
    public void BackAndEscapeCloseTheDetailPageAndEscapeOnAMainPageQuits() {
        using var host = Start();
        // BackButton and the first escape both close the detail page and return to the Exercises
        // page with its tabs. Escape on a main page only sets Engine.QuitRequested.
        host.Run("tap Entry 1");
        host.Run("tap BackButton");
        Assert.Empty(Shown(host, "Summary"));
        Assert.Equal(new[] { "EXERCISES" }, Values(host, "Title"));
        Assert.NotEmpty(Shown(host, "Tab_0"));
        host.Run("tap Entry 1");
        host.Run("escape");
        Assert.Empty(Shown(host, "Summary"));
        Assert.False(Engine.QuitRequested);
        host.Run("escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void BookButtonOpensTheEscapedLinkOfTheExercisesBook() {
        using var host = Start();
        host.Run("tap Entry 1");
        // The book link is printed with its non-ASCII letters percent-encoded as UTF-8 bytes and
        // its space as %20.
        host.Run("tap BookButton");
        Assert.Contains("OpenURL: https://example.org/b%C3%BCcher/viel%20gl%C3%BCck\n", Output.ToString());
    }

    [Fact]
    public void OpenLinkButtonOpensTheUrlOfItsKey() {
        using var host = Start();
        // The third tab lists books by index: BookLink_1 opens the link belonging to the book
        // shown as BookName_1.
        host.Run("tap Tab_2");
        Assert.Equal(new[] { "NUR MUT" }, Values(host, "BookName_1"));
        host.Run("tap BookLink_1");
        Assert.Contains("OpenURL: https://example.org/buecher/nur-mut\n", Output.ToString());
    }

    [Fact]
    public void SelectorSuggestsAMatchOnlyWithAFeelingAndAPlace() {
        using var host = Start();
        // The hint follows the inputs: nothing chosen, a feeling only, and both chosen. With A and
        // M the sheep stays generic and Search opens nothing. Choosing K switches M off, since
        // only one place is kept. K shows icon_1, colours the search button as active, and Search
        // then opens Breathing; Back returns to the selector.
        host.Run("tap Tab_1");
        Assert.Equal(new[] { "How do you feel, and where are you?" }, Values(host, "Hint"));
        host.Run("tap Feeling_A");
        Assert.Equal(new[] { "And where are you now?" }, Values(host, "Hint"));
        host.Run("tap Place_M");
        Assert.Equal(new[] { "This exercise suits you." }, Values(host, "Hint"));
        Assert.Equal(new[] { "sheep" }, Values(host, "SelectorSheep"));
        host.Run("tap Search");
        Assert.Empty(Shown(host, "Summary"));
        host.Run("tap Place_K");
        Assert.Equal(new[] { "place_M_off" }, Values(host, "Place_M"));
        Assert.Equal(new[] { "place_K_on" }, Values(host, "Place_K"));
        Assert.Equal(new[] { "icon_1" }, Values(host, "SelectorSheep"));
        Assert.Equal(new[] { "search_button, RGBA(0.047, 0.137, 0.259, 1.000)" }, Shown(host, "Search"));
        Assert.Equal(new[] { "Search, RGBA(1.000, 1.000, 1.000, 1.000)" }, Shown(host, "SearchText"));
        host.Run("tap Search");
        Assert.Equal(new[] { "BREATHING" }, Values(host, "Title"));
        host.Run("tap BackButton");
        Assert.Equal(new[] { "SELECTOR" }, Values(host, "Title"));
    }

    [Fact]
    public void SelectorTakesSeveralFeelingsAndTogglesThemAndThePlaceOff() {
        using var host = Start();
        host.Run("tap Tab_1");
        // Feelings are added and removed independently, so A, B, A leaves only B chosen, with
        // white text against A's black. With B and K either icon_1 or icon_2 is accepted. Tapping
        // the chosen feeling and place again clears both, restoring the first hint. A place alone
        // asks for a feeling.
        host.Run("tap Feeling_A");
        host.Run("tap Feeling_B");
        host.Run("tap Feeling_A");
        Assert.Equal(new[] { "A, " + Constants.Instance.BlackColor }, Shown(host, "Feeling_A_Text"));
        Assert.Equal(new[] { "B, " + Constants.Instance.WhiteColor }, Shown(host, "Feeling_B_Text"));
        host.Run("tap Place_K");
        Assert.Contains(Values(host, "SelectorSheep").Single(), new[] { "icon_1", "icon_2" });
        host.Run("tap Feeling_B");
        host.Run("tap Place_K");
        Assert.Equal(new[] { "How do you feel, and where are you?" }, Values(host, "Hint"));
        host.Run("tap Place_L");
        Assert.Equal(new[] { "And how do you feel?" }, Values(host, "Hint"));
    }

    [Fact]
    public void UnknownCommandsAndButtonsSaySoAndChangeNothing() {
        using var host = Start();
        // Each bad input prints a message to the output, and the screen stays exactly as it was
        // before.
        var before = host.Screen();
        host.Run("fly away");
        host.Run("tap Entry 9");
        Assert.Equal(before, host.Screen());
        Assert.Contains("unknown command: fly away\nno active button Entry 9\n", Output.ToString());
    }
}
