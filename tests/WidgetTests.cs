/*
 * Drives each UI control through a Widgets harness. Do runs a component method ("Component.Method
 * args"), a pointer step ("mouse x y", "press", "release", "click"), a "wait" or an inspector edit
 * ("set Object Component.field value"), and can take a time to run afterwards. Get and Rect fetch
 * components by scene path, Logs collects the controls' event lines and Output holds the console
 * text. SceneKit reaches private fields, and Engine runs time or sends a message straight to a
 * component. Most tests check the look a control takes separately from the events it raises, since
 * a look can change without its event firing.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using MoreMountains.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.ProceduralImage;
using Xunit;

/// <summary>
/// Each control, run through the widgets scene and the host's commands, then the branches they
/// rest on: a release outside, disallowed states, a null data holder, the stacked fills, the timer,
/// the scroll's threshold and ends, the rich text, equal widths and the modifiers' corners.
/// </summary>
public class WidgetTests
{
    /// <summary>
    /// The hover tint expected on UIPanel's main image.
    /// </summary>
    static readonly Color Warm = new Color(1f, 0.95f, 0.8f);

    /// <summary>
    /// Builds UIPanel's parts, then applies its data, so callers start from the normal look: 200 x
    /// 80 with a 12 radius outline.
    /// </summary>
    static Widgets BuiltPanel()
    {
        var widgets = new Widgets();
        widgets.Do("UIPanel.GenerateNewPanel");
        widgets.Do("UIPanel.InitializePanelWithData");
        return widgets;
    }

    [Fact]
    public void UIPanelIsBuiltAndTakesEachPointerLook()
    {
        var widgets = BuiltPanel();
        var main = widgets.Get<ProceduralImage>("UIPanel");
        var outline = widgets.Get<ProceduralImage>("UIPanel/Outline");
        Assert.Equal(("PanelNormal", Color.white, new Vector2(200, 80)), (main.sprite.name, main.color, main.rectTransform.sizeDelta));
        Assert.Equal(("PanelNormalOutline", 2f, 12f), (outline.sprite.name, outline.BorderWidth, widgets.Get<UniformModifier>("UIPanel/Outline").Radius));

        // The pointer at 200, 940 lies over UIPanel. Hovering grows it by 10 x 4, scales it to
        // 1.05, sets its drawn corners to 14 and plays the Hover clip.
        widgets.Do("mouse 200 940");
        Assert.Equal(("PanelHover", Warm, new Vector2(210, 84)), (main.sprite.name, main.color, main.rectTransform.sizeDelta));
        Assert.Equal(Vector3.one * 1.05f, main.transform.localScale);
        Assert.Equal(new Vector4(14, 14, 14, 14), main.drawnRadius);
        Assert.Equal("Hover", MMSoundManager.Instance.Played.Last().Clip.name);
        widgets.Do("press UIPanel");
        // eulerAngles reports 0 to 360 degrees, so 357 is a tilt of minus 3 degrees.
        Assert.Equal(("PanelPressed", 357f), (main.sprite.name, System.MathF.Round(main.transform.eulerAngles.z)));
        widgets.Do("release UIPanel");
        Assert.Equal(("PanelNormal", Vector3.one), (main.sprite.name, main.transform.localScale));
        Assert.Equal(new[] { "UIPanel hovered", "UIPanel pressed", "UIPanel released" }, widgets.Logs);
        // Moving the pointer off restores the 200 x 80 size.
        widgets.Do("mouse 10 10");
        Assert.Equal(new Vector2(200, 80), main.rectTransform.sizeDelta);

        widgets.Do("UIPanel.CollapsePanel");
        // Collapsing halves both the height, to 40, and the corner radius, from 12 to 6.
        Assert.Equal((new Vector2(200, 40), 6f), (main.rectTransform.sizeDelta, widgets.Get<UniformModifier>("UIPanel").Radius));
        widgets.Do("UIPanel.ExpandPanel");
        Assert.Equal(new Vector2(200, 80), main.rectTransform.sizeDelta);
        widgets.Do("UIPanel.DeactivateButton");
        Assert.Equal(("PanelDisabled", new Color(0.5f, 0.5f, 0.5f)), (main.sprite.name, main.color));
        // Deactivated, it takes no press or release.
        widgets.Do("click UIPanel");
        Assert.Equal(new[] { "UIPanel hovered", "UIPanel pressed", "UIPanel released", "UIPanel hovered" }, widgets.Logs);
        // AddReference replaces the outline rather than adding another.
        widgets.Do("UIPanel.AddReference");
        Assert.Equal(1, main.transform.childCount);
    }

    [Fact]
    public void APanelBuiltAroundAMainImageOnAChildRoundsThatImage()
    {
        var widgets = new Widgets();
        // The face is set as mainImage through the private field before generation, so the sprite
        // and the 12 radius go to it rather than to UIPanel's own image.
        var face = SceneKit.Child(widgets.Host.Find("UIPanel"), "Face").AddComponent<ProceduralImage>();
        SceneKit.Set(widgets.Get<UIPanel>("UIPanel"), "mainImage", face);
        widgets.Do("UIPanel.GenerateNewPanel");
        widgets.Do("UIPanel.InitializePanelWithData");
        Assert.Equal(("PanelNormal", 12f), (face.sprite.name, face.GetComponent<UniformModifier>().Radius));
    }

    [Fact]
    public void TextButtonIsBuiltAndTweensItsTextWithEachState()
    {
        var widgets = new Widgets();
        widgets.Do("ButtonText.SetupPanel");
        widgets.Do("ButtonText.InitializeButton");
        // Normal text is 24 pt black in Font, with a 10 radius outline.
        var text = widgets.Get<TextMeshProUGUI>("ButtonText/Text");
        var main = widgets.Get<ProceduralImage>("ButtonText");
        Assert.Equal((24f, Color.black, "Font"), (text.fontSize, text.color, text.font.name));
        Assert.Equal(10, widgets.Get<UniformModifier>("ButtonText/Outline").Radius);

        // Hover takes the text to 26 pt dark blue and the image to the ButtonHover sprite.
        widgets.Do("mouse 460 940");
        Assert.Equal((26f, new Color(0.2f, 0.2f, 0.6f), "ButtonHover"), (text.fontSize, text.color, main.sprite.name));
        // The colour tween is still running 0.05 s into the press; 0.2 s later it has ended at 22
        // pt white.
        widgets.Do("press ButtonText", 0.05f);
        Assert.NotEqual(Color.white, text.color);
        widgets.Do("wait 0.2");
        Assert.Equal((22f, Color.white, "ButtonPressed"), (text.fontSize, text.color, main.sprite.name));
        // Release brings back the normal text and the 180 x 60 size.
        widgets.Do("release ButtonText");
        Assert.Equal((24f, Color.black, new Vector2(180, 60)), (text.fontSize, text.color, main.rectTransform.sizeDelta));
        Assert.Equal(new[] { "ButtonText hovered", "ButtonText pressed", "ButtonText released" }, widgets.Logs);

        // Collapsing shrinks the text to 18 pt and the height to 40.
        widgets.Do("ButtonText.CollapseEvent");
        Assert.Equal((18f, new Vector2(180, 40)), (text.fontSize, main.rectTransform.sizeDelta));
        widgets.Do("ButtonText.ExpandEvent");
        Assert.Equal(new Vector2(180, 60), main.rectTransform.sizeDelta);
        // ActivateButton turns pressing back on after SetAllowPress false.
        widgets.Do("ButtonText.SetAllowPress false");
        widgets.Do("ButtonText.ActivateButton");
        Assert.True(widgets.Get<UIPanelButtonText>("ButtonText").GetAllowPress());
        // After AddReference the image still holds a single OutlineImage, ahead of the Text.
        widgets.Do("ButtonText.AddReference");
        Assert.Equal(new[] { "OutlineImage", "Text" }, main.transform.Cast<Transform>().Select(t => t.name));
    }

    [Fact]
    public void HorizontalBarTakesItsInspectorLookAndLoadsItsEntries()
    {
        var widgets = new Widgets();
        // The radius set on the bar component reaches both the bar's UniformModifier and the
        // outline's drawn corners.
        widgets.Do("set HorizontalBar ProceduralUIHorizontalBar.outlineRadius 16");
        var bar = widgets.Get<ProceduralImage>("HorizontalBar");
        var outline = widgets.Get<ProceduralImage>("HorizontalBar/Outline");
        Assert.Equal((new Vector2(400, 40), new Color(0.2f, 0.2f, 0.2f), 16f), (bar.rectTransform.sizeDelta, bar.color, widgets.Get<UniformModifier>("HorizontalBar").Radius));
        Assert.Equal((2f, Color.white, new Vector4(16, 16, 16, 16)), (outline.BorderWidth, outline.color, outline.drawnRadius));

        // SetDummyData builds three horizontally filled images under Bars, blue, red and green in
        // child order.
        widgets.Do("HorizontalBar.SetDummyData");
        var fills = widgets.Host.Find("HorizontalBar/Bars").GetComponentsInChildren<ProceduralImage>();
        Assert.Equal(new[] { Color.blue, Color.red, Color.green }, fills.Select(f => f.color));
        Assert.All(fills, f => Assert.Equal((Image.Type.Filled, Image.FillMethod.Horizontal), (f.type, f.fillMethod)));
        // Inset 2 from each side of the bar.
        Assert.All(fills, f => Assert.Equal(new Vector2(396, 36), f.rectTransform.rect.size));
    }

    [Fact]
    public void RadialGraphTakesItsInspectorLookAndLoadsColouredNamedSlices()
    {
        var widgets = new Widgets();
        // The thickness set in the inspector becomes the ring's border width, and after loading
        // each slice's as well.
        widgets.Do("set RadialGraph RadialGraphDrawer.outlineThickness 12");
        var ring = widgets.Get<ProceduralImage>("RadialGraph");
        Assert.Equal((12f, 0.5f, new Vector2(200, 200), new Color(0.5f, 0.5f, 0.5f)), (ring.BorderWidth, ring.FalloffDistance, ring.rectTransform.sizeDelta, ring.color));

        // Each slice's drawn radius is 100, half the 200 ring, and it fills radially.
        widgets.Do("RadialGraph.LoadData");
        var slices = widgets.Host.Find("RadialGraph").GetComponentsInChildren<RadialElement>();
        Assert.Equal(new[] { "Diamonds", "Spades", "Hearts" }, slices.Select(s => s.GetRadialElementName()));
        Assert.Equal(new[] { new Color(1f, 0.5f, 0f), Color.black, Color.red }, slices.Select(s => s.GetComponent<ProceduralImage>().color));
        Assert.All(slices.Select(s => s.GetComponent<ProceduralImage>()), image =>
            Assert.Equal((12f, Image.FillMethod.Radial360, new Vector4(100, 100, 100, 100)), (image.BorderWidth, image.fillMethod, image.drawnRadius)));

        // With no data the slices are cleared and nothing is drawn.
        ((List<RadialLoadData>)SceneKit.Get(widgets.Get<RadialGraphDrawer>("RadialGraph"), "data")).Clear();
        // Loading the emptied list leaves no slice and writes no error.
        widgets.Do("RadialGraph.LoadData");
        Assert.Empty(widgets.Host.Find("RadialGraph").GetComponentsInChildren<RadialElement>());
        Assert.DoesNotContain("Error:", widgets.Output);
    }

    [Fact]
    public void TimerSliderOscillatesAtOrUnderTheThresholdAndTakesEachLook()
    {
        var widgets = new Widgets();
        var fill = widgets.Get<Image>("TimerSlider/Fill Area/Fill");
        // At 0.5 the fill holds its colour. At 0.2 it changes between frames, keeping red at 1 and
        // blue at 0. Moving to 0.6 freezes it again.
        widgets.Do("TimerSlider.SetTimeSlider 0.5");
        Assert.Equal(0.5f, widgets.Get<Slider>("TimerSlider").value);
        Color still = fill.color;
        widgets.Do("TimerSlider.SetTimeSlider 0.2", 0.1f);
        Color first = fill.color;
        widgets.Do("wait 0.1");
        Assert.NotEqual(still, first);
        Assert.NotEqual(first, fill.color);
        Assert.Equal((1f, 0f), (fill.color.r, fill.color.b));
        widgets.Do("TimerSlider.SetTimeSlider 0.6");
        Color stopped = fill.color;
        widgets.Do("wait 0.2");
        Assert.Equal(stopped, fill.color);

        // Deactivating swaps both sprites for their off versions and greys the fill; resetting
        // with true sets the slider back to 1, green, at 300 x 20.
        widgets.Do("TimerSlider.DeactivateSlider");
        var background = widgets.Get<Image>("TimerSlider/Background");
        Assert.Equal(("TimerFillOff", new Color(0.5f, 0.5f, 0.5f), "TimerBackgroundOff"), (fill.sprite.name, fill.color, background.sprite.name));
        widgets.Do("TimerSlider.ResetTimeSlider true");
        Assert.Equal((1f, "TimerFill", Color.green, new Vector2(300, 20)), (widgets.Get<Slider>("TimerSlider").value, fill.sprite.name, fill.color, widgets.Rect("TimerSlider").sizeDelta));
    }

    [Fact]
    public void RatioLerpsToTheGivenValuesAndPercentageShowsAPositiveChange()
    {
        var widgets = new Widgets();
        var fraction = widgets.Get<TextMeshProUGUI>("RatioDisplayer/FractionText");
        // The final text shows the numerator white at size 30, the slash grey at 24 and the
        // denominator at 20.
        string final = "<color=#FFFFFF><size=30> 30</size></color><color=#808080><size=24>/</size></color><color=#D9D9D9><size=20>100</size></color>";
        // 0.2 s into the lerp the text is still moving; 0.4 s later it has arrived.
        widgets.Do("RatioDisplayer.SetNumeratorDenominatorLerpedTextValue 30 100", 0.2f);
        Assert.NotEqual(final, fraction.text);
        widgets.Do("wait 0.4");
        Assert.Equal(final, fraction.text);

        // 12.4 shows as 12, and a positive change gets a + sign, two decimals and green.
        widgets.Do("PercentageDisplayer.SetPercentageText 12.4 0.5");
        Assert.Equal("<size=30><color=#FFFFFF>12</color></size><size=20><color=#D9D9D9>%</color></size> <size=15><color=#00FF00>+0.50</color></size>",
            widgets.Get<TextMeshProUGUI>("PercentageDisplayer/PercentageText").text);
    }

    [Fact]
    public void ButtonsWiredToTheEventAssetHideAndShowTheDisplayPanel()
    {
        var widgets = new Widgets();
        GameObject panel = widgets.Host.Find("DisplayPanel");
        // Closing hides the panel at once. Showing activates it and fades the background, with
        // alpha between 0.01 and 0.55 at 0.1 s and 0.6 after 0.3 s more.
        widgets.Do("click ClosePanelButton");
        Assert.False(panel.activeSelf);
        widgets.Do("click ShowPanelButton", 0.1f);
        Assert.True(panel.activeSelf);
        var background = widgets.Get<Image>("DisplayPanel/Background");
        Assert.InRange(background.color.a, 0.01f, 0.55f);
        widgets.Do("wait 0.3");
        Assert.Equal(new Color(0, 0, 0, 0.6f), background.color);
        widgets.Do("DisplayPanel.SetDisplayPanelTitle Scores");
        Assert.Equal("Scores", widgets.Get<TextMeshProUGUI>("DisplayPanel/Title").text);

        // Once the panel is destroyed, as when its scene unloads, the shared asset no longer reaches it.
        Object.Destroy(panel);
        // Object.Destroy takes effect at the end of the frame, so running 0.1 s completes it
        // before the click.
        Engine.Run(0.1f);
        widgets.Do("click ShowPanelButton");
        // Exactly one output line reports the show.
        Assert.Single(widgets.Output.Split('\n'), line => line.Contains("Showing display Panel"));
    }

    [Fact]
    public void LayoutsFillTheGridSplitTheWidthAndSpaceTheCards()
    {
        var widgets = new Widgets();
        // Rounds positions to two decimals so float error can't fail the comparisons.
        Vector2 At(string name) => new Vector2(System.MathF.Round(widgets.Rect(name).anchoredPosition.x, 2), System.MathF.Round(widgets.Rect(name).anchoredPosition.y, 2));
        // Five cells in 300 x 300: three rows of two, padding 5, spacing 10.
        Assert.Equal((new Vector2(75, -50), new Vector2(140, 90)), (At("GridFlex/Cell1"), widgets.Rect("GridFlex/Cell1").sizeDelta));
        // Each cell is (300 - 10 - 10) / 2 = 140 wide and (300 - 10 - 20) / 3 = 90 high, so Cell1
        // centres at 5 + 70, -(5 + 45). Cell4, the second cell of row two, sits at 5 + 140 + 10 +
        // 70 = 225, -(5 + 90 + 10 + 45) = -150.
        Assert.Equal(new Vector2(225, -150), At("GridFlex/Cell4"));
        // Cell5 starts row three alone: y = -(5 + 2 × (90 + 10) + 45) = -250.
        Assert.Equal(new Vector2(75, -250), At("GridFlex/Cell5"));
        // 500 wide less padding 10 + 10 and two spacings of 10: 460 split 50 / 30 / 20 %.
        Assert.Equal(new[] { 230f, 138f, 92f }, new[] { 1, 2, 3 }.Select(i => System.MathF.Round(widgets.Rect($"HorizontalFlex/Column{i}").sizeDelta.x)));
        // Column3's left edge is 10 + 230 + 10 + 138 + 10 = 398, and its centre adds half its 92
        // width.
        Assert.Equal(new Vector2(398 + 46, -40), At("HorizontalFlex/Column3"));

        Assert.Equal(120, widgets.Rect("Hand/Card2").anchoredPosition.x);
        widgets.Do("Hand.OrganizeCards");
        Assert.Equal(-20, widgets.Get<HorizontalLayoutGroup>("Hand").spacing);
        // With spacing -20 the centres step 60, so each card is 60 + 20 = 80 wide and Card1
        // centres at 40.
        Assert.Equal(new[] { 40f, 100f, 160f, 220f }, new[] { 1, 2, 3, 4 }.Select(i => widgets.Rect($"Hand/Card{i}").anchoredPosition.x));
    }

    [Fact]
    public void ALongDragTurnsThePageAndTheContentEasesThere()
    {
        var widgets = new Widgets();
        RectTransform content = widgets.Rect("FixedScroll/Content");
        // A time of 0 on each step keeps the content from easing during the drag, so a 300
        // leftward drag moves it exactly -300.
        widgets.Do("mouse 600 140", 0);
        widgets.Do("press", 0);
        widgets.Do("mouse 300 140", 0);
        Assert.Equal(-300, content.anchoredPosition.x);
        // Released past the threshold, the content eases to the next page at -600: it is partway
        // there after 0.1 s and there within 2 s. Dragging 300 back to the right returns it to 0.
        widgets.Do("release", 0.1f);
        Assert.InRange(content.anchoredPosition.x, -599, -301);
        widgets.Do("wait 2");
        Assert.Equal(-600, content.anchoredPosition.x, 1);
        widgets.Drag(300, 600);
        Assert.Equal(0, content.anchoredPosition.x, 1);
    }

    [Fact]
    public void EachModifierGivesTheImageItsCorners()
    {
        var widgets = new Widgets();
        // drawnRadius lists the corners top-left, top-right, bottom-right, bottom-left, as the
        // one-edge sides in a later test show.
        Assert.Equal(new Vector4(12, 12, 12, 12), widgets.Get<ProceduralImage>("UniformImage").drawnRadius);
        // Half the shorter side of 100 x 40.
        Assert.Equal(new Vector4(20, 20, 20, 20), widgets.Get<ProceduralImage>("RoundImage").drawnRadius);
        Assert.Equal(new Vector4(4, 8, 12, 16), widgets.Get<ProceduralImage>("FreeImage").drawnRadius);
        // The one-edge image starts by rounding only its top corners, by 20.
        Assert.Equal(new Vector4(20, 20, 0, 0), widgets.Get<ProceduralImage>("OneEdgeImage").drawnRadius);
    }

    [Fact]
    public void AReleaseOutsideGivesTheLookButNotTheEvent()
    {
        var widgets = BuiltPanel();
        // Pressing, then leaving and releasing, returns UIPanel to its normal look but logs no
        // release.
        widgets.Do("press UIPanel");
        widgets.Do("mouse 10 10");
        widgets.Do("release");
        Assert.Equal("PanelNormal", widgets.Get<ProceduralImage>("UIPanel").sprite.name);
        Assert.DoesNotContain("UIPanel released", widgets.Logs);

        widgets.Do("ButtonText.SetupPanel");
        widgets.Do("press ButtonText");
        // Leaving while pressed keeps the press look.
        widgets.Do("mouse 10 10");
        Assert.Equal("ButtonPressed", widgets.Get<ProceduralImage>("ButtonText").sprite.name);
        widgets.Do("release");
        Assert.Equal("ButtonNormal", widgets.Get<ProceduralImage>("ButtonText").sprite.name);
        Assert.DoesNotContain("ButtonText released", widgets.Logs);
        Assert.DoesNotContain("ButtonText left", widgets.Logs);

        // ShowPanelButton released off the button doesn't show the closed panel.
        widgets.Do("click ClosePanelButton");
        widgets.Do("press ShowPanelButton");
        widgets.Do("mouse 10 10");
        widgets.Do("release");
        Assert.False(widgets.Host.Find("DisplayPanel").activeSelf);
    }

    [Fact]
    public void DisallowedStatesChangeNothing()
    {
        var widgets = BuiltPanel();
        var main = widgets.Get<ProceduralImage>("UIPanel");
        // With hover and collapse turned off, neither the pointer nor CollapsePanel changes
        // UIPanel, and nothing is logged, not even the hover.
        widgets.Do("UIPanel.SetHover false");
        widgets.Do("UIPanel.SetCollapse false");
        widgets.Do("mouse 200 940");
        widgets.Do("UIPanel.CollapsePanel");
        Assert.Equal(("PanelNormal", new Vector2(200, 80)), (main.sprite.name, main.rectTransform.sizeDelta));
        Assert.Empty(widgets.Logs);

        widgets.Do("ButtonText.SetupPanel");
        // With press and expand disallowed, the press logs nothing and neither step changes the
        // look.
        widgets.Do("ButtonText.SetAllowPress false");
        widgets.Do("ButtonText.SetAllowExpand false");
        widgets.Do("press ButtonText");
        widgets.Do("ButtonText.ExpandEvent");
        Assert.DoesNotContain("ButtonText pressed", widgets.Logs);
        // Only the hover of the pointer moving onto it shows.
        Assert.Equal("ButtonHover", widgets.Get<ProceduralImage>("ButtonText").sprite.name);
    }

    [Fact]
    public void ANullOrFixedSizeDataHolderKeepsTheSizeAndAppliesTheRest()
    {
        var widgets = BuiltPanel();
        var main = widgets.Get<ProceduralImage>("UIPanel");
        UIPanelData data = widgets.Get<UIPanel>("UIPanel").GetUIPanelData();
        // The deactivate behaviour loses its data holder, and the release holder refuses size
        // changes while carrying 300 x 300. Both behaviours must then apply their sprite and keep
        // the collapsed 200 x 40.
        SceneKit.Set(data.GetDeactivateBehaviour(), "uiDataHolder", null);
        data.GetReleaseBehaviour().GetUIDataHolder().SetAllowSizeChange(false);
        SceneKit.Set(data.GetReleaseBehaviour().GetUIDataHolder(), "uiSize", new Vector3(300, 300, 0));
        widgets.Do("UIPanel.CollapsePanel");

        widgets.Do("UIPanel.DeactivateButton");
        Assert.Equal(("PanelDisabled", new Vector2(200, 40)), (main.sprite.name, main.rectTransform.sizeDelta));
        widgets.Do("UIPanel.InitializeToRelease");
        Assert.Equal(("PanelNormal", new Vector2(200, 40)), (main.sprite.name, main.rectTransform.sizeDelta));
    }

    [Fact]
    public void LoadsStackTheFillsLastEntryFirstAndReplaceTheOldElements()
    {
        var widgets = new Widgets();
        // Loading twice still leaves three fills, because a load replaces the earlier elements.
        widgets.Do("HorizontalBar.SetDummyData");
        widgets.Do("HorizontalBar.SetDummyData");
        // Shares 30, 50, 20: the last entry fills the bar, the middle 100 - 20, the first 100 - 70.
        var fills = widgets.Host.Find("HorizontalBar/Bars").GetComponentsInChildren<ProceduralImage>();
        Assert.Equal(new[] { 1.0, 0.8, 0.3 }, fills.Select(f => System.Math.Round(f.fillAmount, 3)));

        // The slices repeat this with their own shares, again listed last entry first in child
        // order.
        widgets.Do("RadialGraph.LoadData");
        widgets.Do("RadialGraph.LoadData");
        // Shares 30, 20, 50 fill 30, 50 and 100 %.
        var slices = widgets.Host.Find("RadialGraph").GetComponentsInChildren<RadialElement>();
        Assert.Equal(new[] { 1.0, 0.5, 0.3 }, slices.Select(s => System.Math.Round(s.GetComponent<ProceduralImage>().fillAmount, 3)));
    }

    [Fact]
    public void TheTimerEndsOnceAndANewStartCancelsTheRunningOne()
    {
        var widgets = new Widgets();
        var timer = widgets.Get<TimerHolder>("TimerHolder");
        var shares = new List<float>();
        int firstEnds = 0, secondEnds = 0;
        // StartTimer takes a duration, an end callback and a progress callback that receives the
        // elapsed share.
        timer.StartTimer(1, () => firstEnds++, shares.Add);
        Engine.Run(0.5f);
        Assert.InRange(shares.Last(), 0.4f, 0.6f);
        // Restarting halfway cancels the first run, whose end never fires, and marks the timer as
        // running again.
        timer.StartTimer(1, () => secondEnds++, shares.Add);
        Assert.False(timer.TimerCompleted());
        Engine.Run(2);
        Assert.Equal((0, 1, true), (firstEnds, secondEnds, timer.TimerCompleted()));
        // The last share reported reaches at least 1.
        Assert.True(shares.Last() >= 1);
    }

    [Fact]
    public void TheScrollTurnsOnlyPastTwoHundredUnitsAndNeverPastTheEnds()
    {
        var widgets = new Widgets();
        RectTransform content = widgets.Rect("FixedScroll/Content");
        // A 200 drag doesn't pass the threshold and snaps back, and a 400 rightward drag on the
        // first page has nowhere to go.
        widgets.Drag(600, 400);
        Assert.Equal(0, content.anchoredPosition.x, 1);
        widgets.Drag(300, 700);
        Assert.Equal(0, content.anchoredPosition.x, 1);
        // Two 500 leftward drags turn two pages to -1200, the last page, where a third drag leaves
        // it.
        widgets.Drag(700, 200);
        widgets.Drag(700, 200);
        Assert.Equal(-1200, content.anchoredPosition.x, 1);
        widgets.Drag(700, 200);
        Assert.Equal(-1200, content.anchoredPosition.x, 1);
    }

    [Fact]
    public void PercentageRoundsTheValueAndSignsANegativeChangeInItsColour()
    {
        var widgets = new Widgets();
        // 42.6 rounds up to 43. The negative change keeps two decimals, uses the minus sign
        // character rather than a hyphen and turns red.
        widgets.Do("PercentageDisplayer.SetPercentageText 42.6 -1.234");
        Assert.Equal("<size=30><color=#FFFFFF>43</color></size><size=20><color=#D9D9D9>%</color></size> <size=15><color=#FF0000>−1.23</color></size>",
            widgets.Get<TextMeshProUGUI>("PercentageDisplayer/PercentageText").text);
    }

    [Fact]
    public void HorizontalFlexSharesTheWidthEquallyWithoutCustomWidths()
    {
        var widgets = new Widgets();
        // An empty percentage list makes the three columns share the 460 free width, 153.33 each,
        // after a frame's wait.
        SceneKit.Set(widgets.Get<HorizontalFlex>("HorizontalFlex"), "childWidthPercentages", new List<float>());
        widgets.Do("wait 0.1");
        Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal(460 / 3f, widgets.Rect($"HorizontalFlex/Column{i}").sizeDelta.x, 3));
    }

    [Fact]
    public void ModifiersRoundTheChosenEdgeFollowTheRectAndClampNegativeCorners()
    {
        var widgets = new Widgets();
        var edge = widgets.Get<ProceduralImage>("OneEdgeImage");
        var corners = new Dictionary<string, Vector4>
        {
            ["Right"] = new Vector4(0, 20, 20, 0), ["Bottom"] = new Vector4(0, 0, 20, 20), ["Left"] = new Vector4(20, 0, 0, 20),
        };
        foreach (var side in corners)
        {
            // Each side set through the inspector rounds its two corners by 20: right takes
            // top-right and bottom-right, bottom the bottom pair, and left top-left and
            // bottom-left.
            widgets.Do($"set OneEdgeImage OnlyOneEdgeModifier.side {side.Key}", 0.1f);
            Assert.Equal(side.Value, edge.drawnRadius);
        }

        // The round modifier follows a resize: half of the shorter side, 30, gives 15.
        widgets.Rect("RoundImage").sizeDelta = new Vector2(30, 90);
        widgets.Do("wait 0.1");
        Assert.Equal(new Vector4(15, 15, 15, 15), widgets.Get<ProceduralImage>("RoundImage").drawnRadius);

        var free = widgets.Get<FreeModifier>("FreeImage");
        // Negative corners written to the private field are clamped to 0 once OnValidate runs,
        // while the others are kept.
        SceneKit.Set(free, "radius", new Vector4(-5, 8, -1, 16));
        Engine.Send(free, "OnValidate");
        widgets.Do("wait 0.1");
        Assert.Equal(new Vector4(0, 8, 0, 16), widgets.Get<ProceduralImage>("FreeImage").drawnRadius);
    }
}
