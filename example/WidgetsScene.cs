/*
 * Builds the widgets demo scene under one canvas root and returns it active. Each control gets a
 * child object, its components and data assets, and its serialized fields filled by name; its
 * UnityEvents are wired to logging or to the display panel's event asset. Build runs top to
 * bottom, and later steps use objects made earlier: the shared text-button data goes to the
 * display panel, and the reparenting tester finds the OverTester child by name. Private helpers do
 * the repeated work: Look fills one state's tween and graphics settings, Stretch makes a child
 * fill its parent, BuiltButton and Modified make a ready button or a corner-modified image, and
 * BarEntry and RadialEntry make chart entries. Field names are passed as strings, so the compiler
 * does not catch a renamed serialized field.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.UI.ProceduralImage;
using static Example.SceneKit;

namespace Example
{
    /// <summary>
    /// The widgets scene: one of each UI control as a designer sets it up in the inspector, with its
    /// data assets. The inspector buttons (GenerateNewPanel, AddReference, SetupPanel, SetDummyData,
    /// LoadData...) are left to the typed commands, except on the display panel's two buttons, which
    /// are built as the designer left them. Screen points are canvas units from the bottom-left.
    /// </summary>
    public static class WidgetsScene
    {
        /// <summary>
        /// Shared greys and a warm tint for backgrounds, outlines and disabled looks. Dark is also
        /// every state's outline colour in Look and the timer's active background, so changing it
        /// changes all of those.
        /// </summary>
        static readonly Color Dark = new Color(0.2f, 0.2f, 0.2f);
        static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f);
        static readonly Color Light = new Color(0.85f, 0.85f, 0.85f);
        static readonly Color Warm = new Color(1f, 0.95f, 0.8f);

        /// <summary>
        /// Every object is made under the returned root. Going by the screen points in the
        /// comments, Child's x and y are offsets from the parent's centre, so on the root a screen
        /// point is the offset plus (960, 540): UIPanel at (-760, 400) lands at (200, 940), and
        /// ShowPanelButton at (800, 450) at (1760, 990).
        /// </summary>
        public static GameObject Build()
        {
            GameObject root = Canvas("Widgets");

            // Pointer hover, press and release only reach UI components through an EventSystem in
            // the scene, so the panel and buttons below depend on this one.
            Child(root, "EventSystem").AddComponent<EventSystem>();
            // The lambdas below capture this logger, so each wired event writes one line through
            // AddLog when it fires.
            var logger = Child(root, "DummyTextLogger").AddComponent<DummyTextLogger>();

            // A panel whose events are logged. Screen (200, 940).
            var panelData = Asset<UIPanelData>("UIPanelData");
            // Only the mixer group is set on the panel data itself; per-state audio is set further
            // down, and only for the hover state.
            Set(panelData, "audioMixerGroup", new AudioMixerGroup { name = "UI" });
            // Expand, hover exit and release all return to the 200×80 rest look at scale 1 and no
            // tilt. Collapse drops the height to 40, hover grows to 210×84 at scale 1.05, and
            // press shrinks to scale 0.95 with a -3 degree tilt.
            Look(panelData.GetExpandBehaviour(), new Vector2(200, 80), 1, 0, "PanelNormal", Color.white, 12);
            Look(panelData.GetCollapseBehaviour(), new Vector2(200, 40), 1, 0, "PanelNormal", Light, 6);
            Look(panelData.GetHoverBehaviour(), new Vector2(210, 84), 1.05f, 0, "PanelHover", Warm, 14);
            Look(panelData.GetHoverExitBehaviour(), new Vector2(200, 80), 1, 0, "PanelNormal", Color.white, 12);
            Look(panelData.GetPressBehaviour(), new Vector2(200, 80), 0.95f, -3, "PanelPressed", Light, 10);
            Look(panelData.GetReleaseBehaviour(), new Vector2(200, 80), 1, 0, "PanelNormal", Color.white, 12);
            // Deactivate keeps the rest size but uses the disabled sprite on grey; the text data
            // below gets no deactivate look at all.
            Look(panelData.GetDeactivateBehaviour(), new Vector2(200, 80), 1, 0, "PanelDisabled", Grey, 12);
            // Only the hover state gets a clip, at volume 0.8 and pitch 1; the other states' audio
            // data is left as the asset made it.
            Set(panelData.GetHoverBehaviour().GetUIAudioData(), "audioClip", new AudioClip { name = "Hover" });
            Set(panelData.GetHoverBehaviour().GetUIAudioData(), "audioVolume", 0.8f);
            Set(panelData.GetHoverBehaviour().GetUIAudioData(), "audioPitch", 1f);
            // The 200×80 rect matches the rest size used by the expand, hover-exit and release
            // looks.
            var panel = Child(root, "UIPanel", -760, 400, 200, 80).AddComponent<UIPanel>();
            Set(panel, "uiPanelData", panelData);
            // Six allow flags are switched on by name, so each string must match a bool field on
            // the component; no deactivate name is in the list.
            foreach (string allow in new[] { "allowCollapse", "allowHover", "allowHoverExit", "allowPress", "allowExpand", "allowRelease" })
                Set(panel, allow, true);
            // Only hover, press and release are logged, although collapse, hover exit and expand
            // are allowed too.
            Wire(panel, "hoverEvent", () => logger.AddLog("UIPanel hovered"));
            Wire(panel, "pressEvent", () => logger.AddLog("UIPanel pressed"));
            Wire(panel, "releaseEvent", () => logger.AddLog("UIPanel released"));

            // A text button, screen (460, 940); the same style serves the display panel's buttons.
            var textData = Asset<UIPanelWithTextData>("UIPanelWithTextData");
            // One font asset serves all six text states, so only colour and size change between
            // them.
            var font = Asset<TMP_FontAsset>("Font");
            // Rest is 180×60 with black 24-point text. Hover grows to 190×64 with dark blue
            // 26-point text. Press turns the panel Dark with white 22-point text, and collapse
            // drops to 180×40 with 18-point text.
            Look(textData.GetExpandBehaviour(), new Vector2(180, 60), 1, 0, "ButtonNormal", Color.white, 10, Color.black, 24, font);
            Look(textData.GetCollapseBehaviour(), new Vector2(180, 40), 1, 0, "ButtonNormal", Light, 6, Color.black, 18, font);
            Look(textData.GetHoverBehaviour(), new Vector2(190, 64), 1.05f, 0, "ButtonHover", Warm, 12, new Color(0.2f, 0.2f, 0.6f), 26, font);
            Look(textData.GetHoverExitBehaviour(), new Vector2(180, 60), 1, 0, "ButtonNormal", Color.white, 10, Color.black, 24, font);
            Look(textData.GetPressBehaviour(), new Vector2(180, 60), 0.95f, 0, "ButtonPressed", Dark, 10, Color.white, 22, font);
            Look(textData.GetReleaseBehaviour(), new Vector2(180, 60), 1, 0, "ButtonNormal", Color.white, 10, Color.black, 24, font);
            // The 180×60 rect matches the rest size. This button skips AddReference and
            // InitializeButton, which only the display panel's buttons get, through BuiltButton.
            var button = Child(root, "ButtonText", -500, 400, 180, 60).AddComponent<UIPanelButtonText>();
            Set(button, "uiPanelWithTextData", textData);
            // All four pointer events are logged here, hover exit included, unlike the plain
            // panel.
            Wire(button, "hoverEvent", () => logger.AddLog("ButtonText hovered"));
            Wire(button, "hoverExitEvent", () => logger.AddLog("ButtonText left"));
            Wire(button, "pressEvent", () => logger.AddLog("ButtonText pressed"));
            Wire(button, "releaseEvent", () => logger.AddLog("ButtonText released"));

            // A bar of three shares.
            GameObject barObject = Child(root, "HorizontalBar", -150, 400, 400, 40);
            // Bars fills the bar object exactly and is handed to the component as its holder; the
            // component is added only once that child exists.
            GameObject bars = Stretch(Child(barObject, "Bars"));
            var bar = barObject.AddComponent<ProceduralUIHorizontalBar>();
            Set(bar, "horizontalBarHolder", bars);
            // barSize repeats the object's 400×40 rect. The 2 and -2 anchor offsets below equal
            // the 2-unit outlineThickness, and outlineRadius 20 is half the 40 height.
            Set(bar, "barSize", new Vector2(400, 40));
            Set(bar, "backgroundColor", Dark);
            Set(bar, "outlineColor", Color.white);
            Set(bar, "outlineThickness", 2f);
            Set(bar, "outlineRadius", 20f);
            Set(bar, "anchorMinOffset", new Vector2(2, 2));
            Set(bar, "anchorMaxOffset", new Vector2(-2, -2));
            // The cast throws if barLoadData holds anything but a List<HorizontalBarLoadData>. The
            // three shares, 30 + 50 + 20, add up to 100.
            var barData = (List<HorizontalBarLoadData>)Get(bar, "barLoadData");
            barData.Add(BarEntry("Won", 30, Color.green));
            barData.Add(BarEntry("Lost", 50, Color.red));
            barData.Add(BarEntry("Left", 20, Color.blue));

            // A ring of three shares over a round background.
            GameObject radialObject = Child(root, "RadialGraph", 250, 380, 200, 200);
            // ProceduralImage goes on before UniformModifier on the same object. A radius of 100
            // is half the 200 side, which makes the square round.
            radialObject.AddComponent<ProceduralImage>();
            Set(radialObject.AddComponent<UniformModifier>(), "radius", 100f);
            var radial = radialObject.AddComponent<RadialGraphDrawer>();
            // elementSize repeats the 200 rect side, and the ring is drawn 20 thick over the grey
            // background.
            Set(radial, "elementSize", 200f);
            Set(radial, "fallOff", 0.5f);
            Set(radial, "outlineThickness", 20f);
            Set(radial, "backgroundColor", Grey);
            // As with the bar, the cast needs a List<RadialLoadData>. The shares add to 100 (30 +
            // 20 + 50), and the last entry is orange (1, 0.5, 0).
            var radialData = (List<RadialLoadData>)Get(radial, "data");
            radialData.Add(RadialEntry("Hearts", 30, Color.red));
            radialData.Add(RadialEntry("Spades", 20, Color.black));
            radialData.Add(RadialEntry("Diamonds", 50, new Color(1f, 0.5f, 0f)));

            // The turn timer bar and the timer the game's code starts.
            var timerData = Asset<TimerSliderData>("TimerSliderData");
            // The slider size repeats the 300×20 rect made below; the two oscillating colours are
            // red and yellow (1, 1, 0).
            Set(timerData, "timerSliderSize", new Vector2(300, 20));
            Set(timerData, "oscillatingColorA", Color.red);
            Set(timerData, "oscillatingColorB", new Color(1f, 1f, 0f));
            Set(timerData, "frequency", 6f);
            Set(timerData, "threshold", 0.2f);
            // Active holder: green fill on a Dark background. The images below are given these
            // same sprites and the same colour literals, so changing a colour here means changing
            // it there as well.
            Set(timerData.GetActiveHolder(), "fillSpriteColor", Color.green);
            Set(timerData.GetActiveHolder(), "backgroundSpriteColor", Dark);
            Set(timerData.GetActiveHolder(), "fillSprite", new Sprite { name = "TimerFill" });
            Set(timerData.GetActiveHolder(), "backgroundSprite", new Sprite { name = "TimerBackground" });
            // Deactivated holder: grey fill on black, with its own pair of sprites.
            Set(timerData.GetDeactivateHolder(), "fillSpriteColor", Grey);
            Set(timerData.GetDeactivateHolder(), "backgroundSpriteColor", Color.black);
            Set(timerData.GetDeactivateHolder(), "fillSprite", new Sprite { name = "TimerFillOff" });
            Set(timerData.GetDeactivateHolder(), "backgroundSprite", new Sprite { name = "TimerBackgroundOff" });
            GameObject timerObject = Child(root, "TimerSlider", -760, 200, 300, 20);
            // Background fills the timer object. Fill fills a stretched Fill Area, so both images
            // start at the full 300×20.
            var background = Stretch(Child(timerObject, "Background")).AddComponent<Image>();
            var fill = Stretch(Child(Stretch(Child(timerObject, "Fill Area")), "Fill")).AddComponent<Image>();
            // The images start with the active holder's sprites and its colours, Dark and green,
            // so the bar first shows its active look.
            background.sprite = timerData.GetActiveHolder().GetBackgroundSprite();
            background.color = Dark;
            fill.sprite = timerData.GetActiveHolder().GetFillSprite();
            fill.color = Color.green;
            // The Slider is added after both images exist, and its m_FillRect is the Fill image's
            // rect.
            var slider = timerObject.AddComponent<Slider>();
            Set(slider, "m_FillRect", fill.rectTransform);
            // A value of 1 on Unity's default 0 to 1 range starts the bar full, because the Slider
            // places the fill rect's anchors from its value.
            Set(slider, "m_Value", 1f);
            // TimerSlider is added last, once the images and the slider it is handed exist.
            var timer = timerObject.AddComponent<TimerSlider>();
            Set(timer, "timerSliderData", timerData);
            Set(timer, "backgroundImage", background);
            Set(timer, "fillImage", fill);
            Set(timer, "slider", slider);
            // TimerHolder sits on its own empty child and is given no fields here.
            Child(root, "TimerHolder").AddComponent<TimerHolder>();

            // A fraction and a percentage with its change.
            GameObject ratioObject = Child(root, "RatioDisplayer", -450, 200, 200, 60);
            // The fraction text fills the displayer. numeratorSize, numeratorDenominatorSize and
            // denominatorSize step down 30, 24, 20, and changes lerp over 0.5 s.
            var ratio = ratioObject.AddComponent<RatioDisplayer>();
            Set(ratio, "fractionText", Stretch(Child(ratioObject, "FractionText")).AddComponent<TextMeshProUGUI>());
            Set(ratio, "numeratorColor", Color.white);
            Set(ratio, "seperatorColor", Grey);
            Set(ratio, "denominatorColor", Light);
            Set(ratio, "lerpTime", 0.5f);
            Set(ratio, "numeratorSize", 30f);
            Set(ratio, "numeratorDenominatorSize", 24f);
            Set(ratio, "denominatorSize", 20f);
            GameObject percentageObject = Child(root, "PercentageDisplayer", -200, 200, 200, 60);
            // This component's text field is also named fractionText, though its child is
            // PercentageText. Positive changes are shown green and negative ones red.
            var percentage = percentageObject.AddComponent<PercentageDisplayerElement>();
            Set(percentage, "fractionText", Stretch(Child(percentageObject, "PercentageText")).AddComponent<TextMeshProUGUI>());
            Set(percentage, "firstTextSize", 30f);
            Set(percentage, "percentageColor", Light);
            Set(percentage, "positiveSecondChangeColor", Color.green);
            Set(percentage, "negativeSecondChangeColor", Color.red);

            // The display panel, shown at the start, and the two buttons wired to its event asset.
            // ShowPanelButton is at screen (1760, 990), ClosePanelButton at (1610, 560).
            var displayEvent = Asset<DisplayPanelEvent>("DisplayPanelEvent");
            // The panel is 500×360 at (650, 150). Its 60-high Title at (0, 130) reaches 160, and
            // ClosePanelButton at (0, -130) reaches -160, both within the half-height of 180.
            GameObject displayObject = Child(root, "DisplayPanel", 650, 150, 500, 360);
            var displayBackground = Stretch(Child(displayObject, "Background")).AddComponent<Image>();
            // The background starts at alpha 0.6, which equals endColor below, so the panel begins
            // in its shown look. startColor is the same black at alpha 0, and the lerp between
            // them takes 0.3 s.
            displayBackground.color = new Color(0, 0, 0, 0.6f);
            var holder = displayObject.AddComponent<DisplayPanelHolder>();
            // The holder gets the same textData asset as the buttons, so editing that asset
            // restyles all of them.
            Set(holder, "textData", textData);
            Set(holder, "displayPanelText", Child(displayObject, "Title", 0, 130, 400, 60).AddComponent<TextMeshProUGUI>());
            Set(holder, "displayPanelEvent", displayEvent);
            Set(holder, "backgroundImage", displayBackground);
            Set(holder, "backgroundImageLerpTime", 0.3f);
            Set(holder, "startColor", new Color(0, 0, 0, 0));
            Set(holder, "endColor", new Color(0, 0, 0, 0.6f));
            // ClosePanelButton is a child of the panel and ShowPanelButton a child of the root, so
            // deactivating the panel object would take the close button with it while the show
            // button stays. Both Raise methods go in as method groups, so they must take no
            // arguments and return void.
            Wire(BuiltButton(displayObject, "ClosePanelButton", 0, -130, "Close", textData), "releaseEvent", displayEvent.RaiseCloseDisplayPanel);
            Wire(BuiltButton(root, "ShowPanelButton", 800, 450, "Show", textData), "releaseEvent", displayEvent.RaiseShowDisplayPanel);

            // A grid of five cells (its pivot top-left, as GridFlex expects), three columns in
            // custom shares, and a hand of four cards.
            GameObject gridObject = Child(root, "GridFlex", -900, 50, 300, 300);
            ((RectTransform)gridObject.transform).pivot = new Vector2(0, 1);
            // Five Image cells are made before GridFlex is added, with 10 spacing and 5 padding on
            // each side of the 300×300 grid.
            for (int i = 1; i <= 5; i++) Child(gridObject, $"Cell{i}").AddComponent<Image>();
            var grid = gridObject.AddComponent<GridFlex>();
            Set(grid, "spacing", new Vector2(10, 10));
            Set(grid, "m_Padding", new RectOffset(5, 5, 5, 5));
            GameObject flexObject = Child(root, "HorizontalFlex", -300, -50, 500, 80);
            for (int i = 1; i <= 3; i++) Child(flexObject, $"Column{i}").AddComponent<Image>();
            var flex = flexObject.AddComponent<HorizontalFlex>();
            // The three width shares match the three Column children and sum to 1 (0.5 + 0.3 +
            // 0.2).
            Set(flex, "useCustomWidths", true);
            Set(flex, "childWidthPercentages", new List<float> { 0.5f, 0.3f, 0.2f });
            Set(flex, "spacing", 10f);
            Set(flex, "m_Padding", new RectOffset(10, 10, 5, 5));
            GameObject handObject = Child(root, "Hand", -300, -200, 400, 120);
            // Four 80×120 cards at full width take 320 of the 400-wide hand. CardLayouting, with
            // cardGap -20, goes on after the HorizontalLayoutGroup on the same object.
            for (int i = 1; i <= 4; i++) Child(handObject, $"Card{i}", width: 80, height: 120).AddComponent<Image>();
            handObject.AddComponent<HorizontalLayoutGroup>();
            Set(handObject.AddComponent<CardLayouting>(), "cardGap", -20f);

            // Three pages of 600 side by side, the first in view. Screen rect (160, 40)-(760, 240).
            GameObject scrollObject = Child(root, "FixedScroll", -500, -400, 600, 200);
            scrollObject.AddComponent<Image>();
            // Content is 1800 wide, three pages of 600. It is anchored and pivoted at its left
            // middle with anchoredPosition 0, so its left edge sits on the viewport's left edge.
            var content = (RectTransform)Child(scrollObject, "Content", 0, 0, 1800, 200).transform;
            content.anchorMin = content.anchorMax = content.pivot = new Vector2(0, 0.5f);
            content.anchoredPosition = Vector2.zero;
            // Measured from the content's centre, 900 from its left edge, the offsets -600, 0 and
            // 600 put the page centres at 300, 900 and 1500. The pages therefore tile 0–600,
            // 600–1200 and 1200–1800, and Page1 alone fills the 600-wide view.
            for (int i = 0; i < 3; i++) Child(content.gameObject, $"Page{i + 1}", -600 + 600 * i, 0, 600, 200).AddComponent<Image>();
            // FixedScroll is handed the content rect through m_Content, and m_Vertical is switched
            // off for this side-by-side layout.
            var scroll = scrollObject.AddComponent<FixedScroll>();
            Set(scroll, "m_Content", content);
            Set(scroll, "m_Vertical", false);

            // One image with each corner modifier.
            Set(Modified<UniformModifier>(root, "UniformImage", 100, 120, 60), "radius", 12f);
            Modified<RoundModifier>(root, "RoundImage", 260, 100, 40);
            // FreeModifier's radius is a Vector4 of four values (4, 8, 12, 16) rather than one
            // float; RoundModifier is given no radius at all.
            Set(Modified<FreeModifier>(root, "FreeImage", 420, 120, 60), "radius", new Vector4(4, 8, 12, 16));
            var edge = Modified<OnlyOneEdgeModifier>(root, "OneEdgeImage", 580, 120, 60);
            Set(edge, "radius", 20f);
            // The one-edge modifier uses radius 20 and the Top value of its nested edge enum.
            Set(edge, "side", OnlyOneEdgeModifier.ProceduralImageEdge.Top);

            // The input testers, right of the scroll view.
            GameObject controlsObject = Child(root, "Controls");
            // All six action names are added before the asset is given to PlayerInput. The names
            // are strings, so the compiler does not catch a misspelling.
            var actions = Asset<InputActionAsset>("Controls");
            foreach (string action in new[] { "LeftPressed", "LeftReleased", "RightPressed", "RightReleased", "Escape", "MousePosition" })
                actions.AddAction(action);
            controlsObject.AddComponent<PlayerInput>().actions = actions;
            var controlsTester = Child(root, "ControlsTester", 300, -300, 300, 40).AddComponent<ControlsTester>();
            // The Controls component sits on the same object as PlayerInput, and the tester is
            // handed that component rather than the asset.
            Set(controlsTester, "controls", controlsObject.AddComponent<Controls>());
            Set(controlsTester, "mousePositionText", Child(controlsTester.gameObject, "MousePositionText", 0, 0, 300, 40).AddComponent<TextMeshProUGUI>());
            // OverTester is an Image at (300, -180), 150×100, and the reparenting tester looks it
            // up below by this object name.
            Child(root, "OverTester", 300, -180, 150, 100).AddComponent<Image>().gameObject.AddComponent<OverTester>();
            var raycastTester = Child(root, "GraphicRaycasterTester").AddComponent<GraphicRaycasterTester>();
            // The raycast tester is handed an Image on a separate object at (500, -180) and an
            // alpha threshold of 0.5.
            Set(raycastTester, "currentImage", Child(root, "RaycastImage", 500, -180, 150, 100).AddComponent<Image>());
            Set(raycastTester, "alphaThreshold", 0.5f);
            var areaTester = Child(root, "PlayingAreaImageTester", 680, -180, 120, 100).AddComponent<Image>().gameObject.AddComponent<PlayingAreaImageTester>();
            // playingAreaPos and imageSize repeat the Child arguments (680, -180) and 120×100, so
            // moving or resizing the object means updating these two as well.
            Set(areaTester, "playingAreaPos", new Vector2(680, -180));
            Set(areaTester, "imageSize", new Vector2(120, 100));
            var tweenTester = Child(root, "DotweenTester", 820, -180, 60, 60).AddComponent<DotweenTester>();
            // All three tweens take 0.5 s, with maxScale 0.5, a displacement of 100 downward and a
            // final rotation of 90 degrees about z.
            foreach (string time in new[] { "moveTime", "scaleTime", "rotationTime" }) Set(tweenTester, time, 0.5f);
            Set(tweenTester, "maxScale", 0.5f);
            Set(tweenTester, "displacement", new Vector3(0, -100, 0));
            Set(tweenTester, "finalRotation", new Vector3(0, 0, 90));
            var reparenting = Child(root, "ReparentingTester").AddComponent<ReparentingTester>();
            // Transform.Find searches only the root's direct children by name and gives null if
            // none is named OverTester, so renaming that child leaves the target null.
            // GetComponent likewise gives null if the root has no Canvas.
            reparenting.targetRectTransform = (RectTransform)root.transform.Find("OverTester");
            reparenting.canvas = root.GetComponent<Canvas>();

            // Activating last matters if Canvas made the root inactive: Awake and OnEnable of
            // every component then run only now, after all fields above are set. On an already
            // active root, each Awake ran at its AddComponent, before its fields were filled.
            root.SetActive(true);
            return root;
        }

        /// <summary>A UnityEvent listener wired in the inspector.</summary>
        static void Wire(object target, string field, UnityAction call) => ((UnityEvent)Get(target, field)).AddListener(call);

        /// <summary>Anchors the object to fill its parent.</summary>
        static GameObject Stretch(GameObject go)
        {
            // The cast throws for an object without a RectTransform. Anchors at (0, 0) and (1, 1)
            // with zero sizeDelta and position make the rect exactly its parent's size, and the
            // object is returned so calls can nest.
            var rect = (RectTransform)go.transform;
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            rect.anchoredPosition = Vector2.zero;
            rect.sizeDelta = Vector2.zero;
            return go;
        }

        /// <summary>One state's look: size, scale and tilt tweened over 0.15 s, sprite, colour, corner radius.</summary>
        static void Look(UIDataHolder holder, UIGraphicsData graphics, Vector2 size, float scale, float tilt, string sprite, Color color, float radius)
        {
            // The cast boxes a Vector3 with z 0 rather than a Vector2. Scale is uniform, so 1.05
            // gives (1.05, 1.05, 1.05), and the tilt turns about z only.
            Set(holder, "uiSize", (Vector3)size);
            Set(holder, "scale", Vector3.one * scale);
            Set(holder, "rotation", new Vector3(0, 0, tilt));
            // Size, scale and rotation all tween over 0.15 s with OutQuad, the same 0.15 s the
            // text version uses for its font.
            foreach (string time in new[] { "uiSizeTime", "scaleTime", "rotationTime" }) Set(holder, time, 0.15f);
            foreach (string ease in new[] { "sizeEase", "scaleEase", "rotationEase" }) Set(holder, ease, Ease.OutQuad);
            // Sprites are new, empty Sprite objects named after the state, with Outline appended
            // for the outline one (PanelHover and PanelHoverOutline). Every state's outline is
            // Dark and 2 thick; only its radius varies.
            Set(graphics, "uiSprite", new Sprite { name = sprite });
            Set(graphics, "uiColor", color);
            Set(graphics, "outlineSprite", new Sprite { name = sprite + "Outline" });
            Set(graphics, "outlineColor", Dark);
            Set(graphics, "outlineRadius", radius);
            Set(graphics, "outlineThickness", 2f);
        }

        /// <summary>
        /// For plain panel states, takes the holder and graphics data out of the behaviour and
        /// passes the other values straight through.
        /// </summary>
        static void Look(UIPanelBehaviour behaviour, Vector2 size, float scale, float tilt, string sprite, Color color, float radius) =>
            Look(behaviour.GetUIDataHolder(), behaviour.GetUIGraphicsData(), size, scale, tilt, sprite, color, radius);

        /// <summary>
        /// Text states add font colour, size, font asset and a 0.15 s font time on top of the
        /// shared look.
        /// </summary>
        static void Look(UIPanelBehaviourWithText behaviour, Vector2 size, float scale, float tilt, string sprite, Color color, float radius,
            Color fontColor, float fontSize, TMP_FontAsset font)
        {
            Look(behaviour.GetUIDataHolder(), behaviour.GetUIGraphicsData(), size, scale, tilt, sprite, color, radius);
            Set(behaviour.GetUIFontData(), "fontColor", fontColor);
            Set(behaviour.GetUIFontData(), "fontSize", fontSize);
            Set(behaviour.GetUIFontData(), "uiFont", font);
            Set(behaviour.GetUIFontData(), "fontTime", 0.15f);
        }

        /// <summary>A text button whose AddReference and InitializeButton the designer ran in the editor.</summary>
        static UIPanelButtonText BuiltButton(GameObject parent, string name, float x, float y, string label, UIPanelWithTextData data)
        {
            // Both display buttons are 180×60, the rest size of the shared text data. The data is
            // set before AddReference and InitializeButton run, and the text field is read only
            // after them, so the label is written last; the cast throws if text holds another
            // type.
            var button = Child(parent, name, x, y, 180, 60).AddComponent<UIPanelButtonText>();
            Set(button, "uiPanelWithTextData", data);
            button.AddReference();
            button.InitializeButton();
            ((TextMeshProUGUI)Get(button, "text")).text = label;
            return button;
        }

        /// <summary>A procedural image in the bottom row with the given corner modifier.</summary>
        static T Modified<T>(GameObject root, string name, float x, float width, float height) where T : Component
        {
            // Every modified image shares y -400. ProceduralImage is added before the modifier T,
            // which is returned so the caller can set its fields.
            GameObject go = Child(root, name, x, -400, width, height);
            go.AddComponent<ProceduralImage>();
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Fills barName, barPercentage and barColor. Callers pass shares on a 0 to 100 scale, as
        /// the three bar shares summing to 100 show.
        /// </summary>
        static HorizontalBarLoadData BarEntry(string name, float share, Color color)
        {
            var entry = new HorizontalBarLoadData();
            Set(entry, "barName", name);
            Set(entry, "barPercentage", share);
            Set(entry, "barColor", color);
            return entry;
        }

        /// <summary>
        /// Holds the same three values as BarEntry, under the radial entry's own field names
        /// dataName, percentageValue and dataColor.
        /// </summary>
        static RadialLoadData RadialEntry(string name, float share, Color color)
        {
            var entry = new RadialLoadData();
            Set(entry, "dataName", name);
            Set(entry, "percentageValue", share);
            Set(entry, "dataColor", color);
            return entry;
        }
    }
}
