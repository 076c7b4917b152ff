// The app's scene as Unity's loader would build it: objects, components and their [SerializeField]
// fields set by name. Sprites are blank placeholders named after what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Exercise;

public static class Scene {

    /// <summary>Builds the scene inactive, then activates it, so Awake sees every field set.</summary>
    public static GameObject Build() {
        var root = new GameObject("Canvas");
        root.SetActive(false);
        var canvas = root.transform;
        var menue = root.AddComponent<Menue>();
        var asset = Asset();

        var header = Add<Header>("Header", canvas);
        var back = ButtonWithImage("BackButton", header.transform, "back");
        var favorite = ButtonWithImage("FavoriteButton", header.transform, null);
        Set(header, "_backButton", back, "_backButtonImage", back.image, "_title", Add<Text>("Title", header.transform),
            "_favoriteButton", favorite, "_favoriteImageOutline", ImageOf("FavoriteOutline", favorite.transform, "star_outline"),
            "_favoriteImageFull", ImageOf("FavoriteFull", favorite.transform, "star_full"));

        var list = Add<ExerciseList>("List", canvas);
        Set(list, "_objectHolder", Child("Entries", list.transform), "_exerciseEntryPrefab", EntryPrefab(),
            "_exercizeScriptableObject", asset);

        var pages = new List<Mainpage> { list, SelectorPage(canvas, asset), BooksPage(canvas) };

        var detail = Add<DetailPage>("Detail", canvas);
        var background = ImageOf("Background", detail.transform, "background");
        var holder = Child("Content", detail.transform);
        Set(detail, "_backgroundImage", background, "_summaryText", Add<Text>("Summary", holder.transform),
            "_excerciseText", Add<Text>("ExerciseText", holder.transform), "_moreText", Add<Text>("More", holder.transform),
            "_linkText", Add<Text>("Origin", holder.transform),
            "_squareImage", ImageOf("SquarePicture", holder.transform, null),
            "_horizontalImage", ImageOf("PortraitPicture", holder.transform, null),
            "_holder", holder);
        var book = ButtonWithImage("BookButton", holder.transform, null);
        Set(detail, "_bookButton", book, "_bookImage", ImageOf("BookImage", book.transform, null));
        detail.gameObject.SetActive(false);

        var tabbar = Child("Tabbar", canvas);
        var tabs = pages.Select((page, i) => {
            var tab = Add<TabbarButton>("Tab_" + i, tabbar.transform);
            tab.ID = i;
            tab.Button = tab.gameObject.AddComponent<Button>();
            tab.Active = Placeholder("tab_" + i + "_on");
            tab.Inactive = Placeholder("tab_" + i + "_off");
            tab.Image = tab.gameObject.AddComponent<Image>();
            tab.Image.sprite = tab.Inactive;
            tab.Text = LocalizedText("Tab_" + i + "_Text", tab.transform, Constants.HeaderNamePrefix + i);
            tab.Text.color = Constants.Instance.GreyColor;
            return tab;
        }).ToList();

        var toast = ImageOf("Toast", canvas, "toast");
        var toastText = Add<Text>("ToastText", toast.transform);
        toast.gameObject.SetActive(false);

        Set(menue, "_anchorPoint", root, "_tabbar", tabbar, "_intro", Intro(canvas), "_detailPage", detail,
            "_header", header, "_toastImage", toast, "_toastText", toastText, "_currIndex", 0,
            "_exerciseList", list, "_tabbarButtonList", tabs, "_pageList", pages);
        root.SetActive(true);
        return root;
    }

    /// <summary>Exercises 1 to 4 in id order; feeling A at place K matches one, B at K two,
    /// A at M none.</summary>
    private static ExercizeScriptableObject Asset() {
        var asset = new ExercizeScriptableObject();
        asset.ExersizeList.Add(NewExercise(1, Books.KopfHoch, PictureFormats.Square, false,
            new Color32(200, 230, 201, 255), new Color32(27, 94, 32, 255), new[] { Feelings.A, Feelings.B }, Places.K));
        asset.ExersizeList.Add(NewExercise(2, Books.NurMut, PictureFormats.Portrait, false,
            new Color32(187, 222, 251, 255), new Color32(13, 71, 161, 255), new[] { Feelings.B, Feelings.C }, Places.K, Places.L));
        asset.ExersizeList.Add(NewExercise(3, Books.VielGlueck, PictureFormats.Square, true,
            new Color32(255, 236, 179, 255), new Color32(230, 81, 0, 255), new[] { Feelings.C, Feelings.D }, Places.L));
        asset.ExersizeList.Add(NewExercise(4, Books.SchlafGut, PictureFormats.Portrait, false,
            new Color32(209, 196, 233, 255), new Color32(49, 27, 146, 255), new[] { Feelings.E }, Places.M));
        return asset;
    }

    private static Exercise NewExercise(int id, Books book, PictureFormats format, bool favorited,
        Color background, Color text, Feelings[] feelings, params Places[] places) {
        return new Exercise {
            Id = id, Book = book, PictureFormat = format, Favorited = favorited, ColorBackGround = background, ColorText = text,
            FeelingList = feelings.ToList(), PlaceList = places.ToList(), Icon = Placeholder("icon_" + id),
            Picture = Placeholder("picture_" + id), BookSprite = Placeholder("book_" + (int)book)
        };
    }

    /// <summary>Kept apart from the canvas, as a prefab is an asset and not in the scene.</summary>
    private static GameObject EntryPrefab() {
        var entry = new GameObject("Entry");
        var component = entry.AddComponent<ExerciseListEntry>();
        component.Button = entry.AddComponent<Button>();
        component.FavoriteButton = ButtonWithImage("Star", entry.transform, "star_outline");
        Set(component, "_icon", ImageOf("Icon", entry.transform, null), "_text", Add<Text>("Name", entry.transform),
            "_favoriteImage", ImageOf("StarFull", component.FavoriteButton.transform, "star_full"));
        return entry;
    }

    private static Selector SelectorPage(Transform canvas, ExercizeScriptableObject asset) {
        var selector = Add<Selector>("Selector", canvas);
        var search = ButtonWithImage("Search", selector.transform, "search_button");
        var searchText = Add<Text>("SearchText", search.transform);
        searchText.text = "Search";
        var feelings = Enum.GetValues<Feelings>().Select(feeling => {
            var toggle = Add<SelektorToggle>("Feeling_" + feeling, selector.transform);
            toggle.Feeling = feeling;
            toggle.Button = toggle.gameObject.AddComponent<Button>();
            var label = Add<Text>("Feeling_" + feeling + "_Text", toggle.transform);
            label.text = feeling.ToString();
            return Set(toggle, "_image", toggle.gameObject.AddComponent<Image>(), "_text", label);
        }).ToList();
        var places = Enum.GetValues<Places>().Select(place => {
            var toggle = Add<SelektorToggleImage>("Place_" + place, selector.transform);
            toggle.Place = place;
            toggle.Button = toggle.gameObject.AddComponent<Button>();
            return Set(toggle, "_image", toggle.gameObject.AddComponent<Image>(),
                "_activeSprite", Placeholder("place_" + place + "_on"), "_inactiveSprite", Placeholder("place_" + place + "_off"));
        }).ToList();
        var sheep = ImageOf("SelectorSheep", selector.transform, "sheep");
        return Set(selector, "_searchButton", search, "_searchButtonText", searchText, "_exercizeScriptable", asset,
            "_text", Add<Text>("Hint", selector.transform), "_feelingToggles", feelings, "_placeToggles", places,
            "_selectorSheep", sheep, "_sheepSprite", sheep.sprite);
    }

    /// <summary>The books page: each book's name and a button that opens its link.</summary>
    private static Mainpage BooksPage(Transform canvas) {
        var books = Add<Mainpage>("Books", canvas);
        foreach (int book in Enum.GetValues<Books>()) {
            LocalizedText("BookName_" + book, books.transform, Constants.BookNamePrefix + book);
            var link = ButtonWithImage("BookLink_" + book, books.transform, "link");
            Set(link.gameObject.AddComponent<OpenLink>(), "_textKey", Constants.BookLinkPrefix + book, "_button", link);
        }
        return books;
    }

    private static GameObject Intro(Transform canvas) {
        var intro = Add<Intro>("Intro", canvas);
        Add<IntroSwipe>("IntroSwipe", intro.transform);
        var next = ButtonWithImage("NextButton", intro.transform, null);
        next.onClick.AddListener(intro.NextSlider);
        Set(intro, "_sheep", ImageOf("IntroSheep", intro.transform, null), "_title", Add<Text>("IntroTitle", intro.transform),
            "_text", Add<Text>("IntroText", intro.transform), "_nextButtonText", Add<Text>("NextText", next.transform),
            "_pageActive", Placeholder("page_on"), "_pageInactive", Placeholder("page_off"),
            "_sheepList", Enumerable.Range(0, 4).Select(i => Placeholder("intro_sheep_" + i)).ToList(),
            "_pagerImages", Enumerable.Range(0, 4).Select(i => ImageOf("Pager_" + i, intro.transform, "page_off")).ToList());
        return intro.gameObject;
    }

    private static Text LocalizedText(string name, Transform parent, string key) {
        var text = Add<Text>(name, parent);
        var localized = text.gameObject.AddComponent<LM_Text>();
        var extras = new LM_Text.Extras { toUppers = true };
        Set(localized, "textKey", key, "extras", extras);
        return text;
    }

    private static GameObject Child(string name, Transform parent) {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    private static T Add<T>(string name, Transform parent) where T : Component {
        return Child(name, parent).AddComponent<T>();
    }

    private static Image ImageOf(string name, Transform parent, string sprite) {
        var image = Add<Image>(name, parent);
        image.sprite = sprite == null ? null : Placeholder(sprite);
        return image;
    }

    private static Button ButtonWithImage(string name, Transform parent, string sprite) {
        var image = ImageOf(name, parent, sprite);
        var button = image.gameObject.AddComponent<Button>();
        button.image = image;
        return button;
    }

    private static Sprite Placeholder(string name) {
        return new Sprite { name = name };
    }

    /// <summary>Sets fields by name, public or private, as the scene file holds them.</summary>
    private static T Set<T>(T target, params object[] namesAndValues) {
        for (int i = 0; i < namesAndValues.Length; i += 2) {
            var type = target.GetType();
            FieldInfo field;
            while ((field = type.GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) == null) {
                type = type.BaseType;
            }
            field.SetValue(target, namesAndValues[i + 1]);
        }
        return target;
    }
}
