/*
 * Calls the static Tools3WG helpers directly, with no scene loaded. The tests cover canvas group
 * show and hide with a scale animation, child lookup and button wiring, path length, and range
 * searches. They also cover progress percent and time formats. At builds a bare object on the z
 * axis, so every distance is a plain number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolsTests : GameTest
{
    static GameObject At(float z)
    {
        var go = new GameObject("At " + z);
        go.transform.position = new Vector3(0, 0, z);
        return go;
    }

    [Fact]
    public void HelpersWorkOnPanelsChildrenPathsAndButtons()
    {
        var panel = new GameObject("Panel", typeof(RectTransform), typeof(CanvasGroup));
        var button = new GameObject("Play", typeof(RectTransform), typeof(Button), typeof(Text), typeof(Image));
        button.transform.parent = panel.transform;
        // The group is fetched by the object's name and then acted on through the object by the
        // hide and show calls.
        var group = Tools3WG.GetCanvasFromGameObject("Panel");
        Tools3WG.HideMeCanvasFromGameObject(panel, false);
        Assert.Equal((0f, false, false), (group.alpha, group.interactable, group.blocksRaycasts));
        Tools3WG.ShowMeCanvasFromGameObject(panel, true, true);
        Assert.True(group.interactable && group.blocksRaycasts);
        // At 0.1 s the scale is about half. By 0.9 s alpha and scale reach 1 and both scaling
        // flags are clear.
        Scenes.Run(0.1f);
        Assert.InRange(panel.transform.localScale.x, 0.49f, 0.51f);
        Scenes.Run(0.8f);
        Assert.Equal(1, group.alpha);
        Assert.Equal(new Vector3(1, 1, 1), panel.transform.localScale);
        Assert.False(Tools3WG.isScalingCanvasFromGameObjectUp || Tools3WG.isScalingCanvasFromGameObjectDown);
        Tools3WG.SetCanvasGroupInteraction(group, false);
        Tools3WG.SetCanvasGroupRaycastable(group, false);
        Assert.False(group.interactable || group.blocksRaycasts);

        Assert.Same(button, Tools3WG.FindChildFromGameObject(panel, "Play"));
        Assert.Null(Tools3WG.FindChildFromGameObject(panel, "Quit"));
        Assert.Same(button.GetComponent<Text>(), Tools3WG.GetTextFromChildGameObject(panel, "Play"));
        Assert.Same(button.GetComponent<Image>(), Tools3WG.GetImageFromChildGameObject(panel, "Play"));
        object clicked = null;
        var play = Tools3WG.GetButtonFromChildGameObject(panel, "Play");
        // After two assignments, a click leaves the last argument, 8.
        Tools3WG.AssignButtonAction(play, args => clicked = args, 7);
        Tools3WG.AssignButtonAction(play, args => clicked = args, 8);
        play.onClick.Invoke();
        Assert.Equal(8, clicked);

        var path = new GameObject("Path").transform;
        foreach (var z in new[] { 0f, 3f, 7f })
            At(z).transform.parent = path;
        // Points at z 0, 3 and 7 give segments of 3 and 4, so the total is 7.
        Assert.Equal(7, Tools3WG.PathPointDistance(Tools3WG.GetListOfChildren(path)));
        // 30 of 120 is 0.25.
        Assert.Equal(0.25f, Tools3WG.PercentToDisplay(120, 30));
    }

    [Fact]
    public void RangeSearchesKeepOnlyObjectsStrictlyInsideTheRange()
    {
        var me = At(0);
        var objects = new[] { At(2), At(5), At(8), At(10) };
        // Both bounds are excluded, so the objects at 2 and 10 drop out. Nearest is then the one
        // at 5, farthest the one at 8, and a random pick is one of those two.
        var range = new Vector2(2, 10);
        Assert.Same(objects[1], Tools3WG.FindNearestRange(me, objects, range));
        Assert.Same(objects[2], Tools3WG.FindFarestRange(me, objects, range));
        Assert.Contains(Tools3WG.FindRandomRange(me, objects, range), new[] { objects[1], objects[2] });
        // No object lies strictly between 10 and 20, so each search returns null, whether given an
        // array or a list.
        var outside = new Vector2(10, 20);
        Assert.Null(Tools3WG.FindRandomRange(me, objects, outside));
        Assert.Null(Tools3WG.FindNearestRange(me, new List<GameObject>(objects), outside));
        Assert.Null(Tools3WG.FindFarestRange(me, objects, outside));
    }

    [Fact]
    public void TimeFormatsTruncateDropHoursAndShowZeroBelowZero()
    {
        // Fractions are cut off, so 125.678 s becomes 2 min 5 s. Hours fold into minutes, so 3700
        // s shows as 61:40.
        Assert.Equal("02:05", Tools3WG.FormatSeconds(125.678f));
        Assert.Equal("61:40", Tools3WG.FormatSeconds(3700));
        // A negative input gives all zeros.
        Assert.Equal("00:00:000", Tools3WG.FormatSecondToMs(-1));
        Assert.Equal("01:05:250", Tools3WG.FormatSecondToMs(65.25f));
        // With milliseconds the hours are dropped: 3725.5 s is 1 h 2 min 5.5 s and shows as
        // 02:05:500.
        Assert.Equal("02:05:500", Tools3WG.FormatSecondToMs(3725.5f));
    }

    [Fact]
    public void ShowThenHideFadesInHoldsThenFadesOut()
    {
        var group = new GameObject("Popup", typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        group.alpha = 0;
        // With a hold of 2, alpha is full at 0.6 s, partway out at 3.0 s and 0 at 3.2 s.
        Tools3WG.ShowThenHideCanvasGroup(group, 2);
        Scenes.Run(0.6f);
        Assert.Equal(1, group.alpha);
        Scenes.Run(2.4f);
        Assert.InRange(group.alpha, 0.01f, 0.99f);
        Scenes.Run(0.2f);
        Assert.Equal(0, group.alpha);
    }
}
