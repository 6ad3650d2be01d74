/*
 * Tests attach each SimpleInput axis component to a new GameObject, set input state on Input (held
 * keys, named axes, touch count) and drive it through Player. Player.Point presses or releases a
 * pointer on an object, and Player.Frame advances one frame so components can update. Each test
 * then asserts the axis value after each step.
 */
using System.Reflection;
using SimpleInputNamespace;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Job 12: each SimpleInput axis on a real GameObject, driven through the stand-in's frame.
/// </summary>
public class SimpleInputTests : Run
{
    /// <summary>
    /// xUnit builds a new instance for each Fact, so the inherited Start runs before every test.
    /// </summary>
    public SimpleInputTests()
    {
        Start();
    }

    [Fact]
    public void AxisInputUIHoldsItsValueWhilePressed()
    {
        AxisInputUI button = new GameObject("Stick").AddComponent<AxisInputUI>();
        button.value = -1;
        Player.Point(button.gameObject, true);
        Assert.Equal(-1, button.axis.value);
        Player.Point(button.gameObject, false);
        Assert.Equal(0, button.axis.value);
    }

    [Fact]
    public void AxisInputKeyboardFollowsTheHeldKey()
    {
        AxisInputKeyboard keyboard = new GameObject("Keys").AddComponent<AxisInputKeyboard>();
        // The key field is non-public, so reflection sets it; KeyCode.Space pairs with the "space"
        // entry held below.
        typeof(AxisInputKeyboard).GetField("key", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(keyboard, KeyCode.Space);
        Input.held.Add("space");
        Player.Frame();
        Assert.Equal(1, keyboard.axis.value);
        Input.held.Clear();
        Player.Frame();
        Assert.Equal(0, keyboard.axis.value);
    }

    [Fact]
    public void AxisInputMouseFollowsTheMouseUnlessTouched()
    {
        AxisInputMouse mouse = new GameObject("Mouse").AddComponent<AxisInputMouse>();
        Input.axes["Mouse X"] = 3;
        Input.axes["Mouse Y"] = -2;
        Player.Frame();
        Assert.Equal((3f, -2f), (mouse.xAxis.value, mouse.yAxis.value));
        // Mouse X and Y still read 3 and -2 here, so the zero result comes from the single touch
        // alone.
        Input.touchCount = 1;
        Player.Frame();
        Assert.Equal((0f, 0f), (mouse.xAxis.value, mouse.yAxis.value));
    }

    [Fact]
    public void AxisInputPinchGestureGivesOppositeSignsApartAndTogether()
    {
        AxisInputPinchGesture pinch = new GameObject("Pinch").AddComponent<AxisInputPinchGesture>();
        var first = new PointerEventData { pointerId = 0, position = new Vector2(100, 0) };
        var second = new PointerEventData { pointerId = 1, position = new Vector2(200, 0) };
        Player.Point(pinch.gameObject, true, first);
        Player.Point(pinch.gameObject, true, second);
        // Pointers at 100 and 200 move to 95 and 205, widening their gap from 100 to 110; the next
        // pair of moves narrows it back to 100.
        Move(first, -5);
        Move(second, 5);
        Player.Frame();
        float apart = pinch.axis.value;
        Move(first, 5);
        Move(second, -5);
        Player.Frame();
        Assert.True(apart * pinch.axis.value < 0, apart + " and " + pinch.axis.value);
        // Releasing one of the two pointers ends the pinch, so the axis returns to 0.
        Player.Point(pinch.gameObject, false, second);
        Player.Frame();
        Assert.Equal(0, pinch.axis.value);
    }

    [Fact]
    public void AxisInputSwipeGestureNeedsALongEnoughSwipe()
    {
        AxisInputSwipeGesture swipe = new GameObject("Swipe").AddComponent<AxisInputSwipeGesture>();
        var pointer = new PointerEventData { pointerId = -1 };
        Player.Point(swipe.gameObject, true, pointer);
        Move(pointer, 50);
        Player.Frame();
        Assert.Equal(0, swipe.axis.value);
        // The pointer has moved 50 from the origin, and this step brings it to 200.
        Move(pointer, 150);
        Player.Frame();
        Assert.Equal(1, swipe.axis.value);
    }

    /// <summary>
    /// Delta and position change together, e.g. position 100 with x of -5 gives delta (-5, 0) and
    /// position 95.
    /// </summary>
    private static void Move(PointerEventData pointer, float x)
    {
        pointer.delta = new Vector2(x, 0);
        pointer.position += pointer.delta;
    }
}
