/*
 * Each test builds a few GameObjects, each carrying one behaviour script, and sets their public
 * fields by hand. It then advances Engine.Frame and checks the visible result. Pointer and time
 * are simulated by writing Engine.hover, Input and Time.timeScale directly. Game's constructor
 * calls Engine.Reset before each test, and tests run one at a time because the engine's statics
 * are shared.
 */
using System.Collections.Generic;
using EpicToonFX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scripts that any scene can carry, each on an object of its own.</summary>
public class SmallBehaviourTests : Game
{
    /// <summary>
    /// Runs one frame per 0.02 s, rounded to the nearest count: 1 s gives 50 frames, 0.98 s gives
    /// 49 and 0.06 s gives 3. The minus 0.5 keeps float error in seconds/0.02 from adding an extra
    /// frame.
    /// </summary>
    static void Frames(float seconds) { for (int i = 0; i < seconds / 0.02f - 0.5f; i++) Engine.Frame(); }

    [Fact]
    public void A_list_builds_and_destroys_rows_and_fits_its_height_to_them()
    {
        var row = new GameObject("行", typeof(RectTransform)).AsPrefab();
        ((RectTransform)row.transform).SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 30);
        var list = new GameObject("列表", typeof(RectTransform), typeof(视图大小管理)).GetComponent<视图大小管理>();
        list.sample = row;
        list.transform.position = new Vector3(5, 5, 5);
        for (int i = 0; i < 3; i++) list.build();
        Engine.Frame();
        // Height follows 20 plus 35 per row: three rows of 30 give 125, two give 90 and none gives
        // 20.
        Assert.Equal(125, ((RectTransform)list.transform).rect.height);
        // The list sits at z 5, yet a built row ends up at local z 0.
        Assert.Equal(0, list.transform.GetChild(0).localPosition.z);
        list.destroy();
        // destroy does not remove a row at once: the count is still 3 here, and two frames pass
        // before the height shrinks.
        Assert.Equal(3, list.transform.childCount);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(90, ((RectTransform)list.transform).rect.height);
        list.destroyall();
        Engine.Frame();
        Engine.Frame();
        Assert.Equal((0, 20f), (list.transform.childCount, ((RectTransform)list.transform).rect.height));
    }

    [Fact]
    public void Labels_follow_their_switcher_slider_and_input_field()
    {
        var words = new GameObject("切换", typeof(Text), typeof(文字切换)).GetComponent<文字切换>();
        words.文字储存 = new List<string> { "甲", "乙", "丙" };
        var slider = new GameObject("滑块", typeof(Slider), typeof(ChaToText), typeof(Image), typeof(Slide)).GetComponent<Slider>();
        slider.maxValue = 100;
        var bound = new GameObject("数值", typeof(Text), typeof(滑动条绑定文字)).GetComponent<滑动条绑定文字>();
        bound.slider = slider.gameObject;
        slider.GetComponent<Slide>().slider = slider;
        var field = new GameObject("输入", typeof(InputField)).GetComponent<InputField>();
        slider.GetComponent<ChaToText>().text = field;
        slider.value = 0.5f;
        words.change(2);
        Engine.Frame();
        // Slide copies the raw value into fillAmount rather than value over maxValue, so 0.5 out
        // of 100 still shows half filled.
        Assert.Equal(("丙", "0.5", 0.5f), (words.GetComponent<Text>().text, bound.GetComponent<Text>().text, slider.GetComponent<Image>().fillAmount));
        // After 丙, change(1) shows 甲, the first entry.
        words.change(1);
        slider.value = 30;
        // changeText writes the slider's value into the input field.
        slider.GetComponent<ChaToText>().changeText();
        Engine.Frame();
        Assert.Equal(("甲", "30", "30"), (words.GetComponent<Text>().text, field.text, bound.GetComponent<Text>().text));
        field.text = "70";
        // changeslide goes the other way, parsing the field's text into the slider value.
        slider.GetComponent<ChaToText>().changeslide();
        Assert.Equal(70, slider.value);
    }

    [Fact]
    public void Toggles_pictures_hover_panels_and_timers_show_and_hide_their_objects()
    {
        var hidden = new GameObject("滑块");
        var toggle = new GameObject("开关", typeof(Toggle), typeof(Togglescript)).GetComponent<Toggle>();
        toggle.GetComponent<Togglescript>().Slider = hidden;
        toggle.isOn = true;
        Engine.Frame();
        // A switched-on toggle hides its Slider object, and switching it off shows the object
        // again.
        Assert.False(hidden.activeSelf);
        toggle.isOn = false;
        Engine.Frame();
        Assert.True(hidden.activeSelf);

        Sprite one = new Sprite(), two = new Sprite();
        var fixedPicture = new GameObject("背景", typeof(Image), typeof(backgroundcontrol)).GetComponent<backgroundcontrol>();
        fixedPicture.images = new List<Sprite> { one, two };
        // An a of 2 shows the second sprite, and change(3), past the two sprites, leaves that
        // sprite shown.
        fixedPicture.a = 2;
        var randomPicture = new GameObject("随机背景", typeof(Image), typeof(backgroundcontrol)).GetComponent<backgroundcontrol>();
        randomPicture.images = new List<Sprite> { one };
        // With only one sprite, the random pick can land only on it, which keeps the check fixed.
        randomPicture.random = true;
        Engine.Frame();
        Assert.Equal((two, one), (fixedPicture.GetComponent<Image>().sprite, randomPicture.GetComponent<Image>().sprite));
        fixedPicture.change(3);
        Assert.Equal(two, fixedPicture.GetComponent<Image>().sprite);

        var panel = new GameObject("面板");
        var spot = new GameObject("热点", typeof(enterAndshow));
        spot.GetComponent<enterAndshow>().thingstoshow = panel;
        Engine.hover = spot;
        // The panel shows only while its hot spot is under the pointer.
        Engine.Frame();
        Assert.True(panel.activeSelf);
        Engine.hover = null;
        Engine.Frame();
        Assert.False(panel.activeSelf);

        var award = new GameObject("奖励", typeof(Awardcontrol));
        award.GetComponent<Awardcontrol>().destroy();
        var timer = new GameObject("计时", typeof(可控计时器));
        timer.GetComponent<可控计时器>().t = 1;
        // 49 frames fall just short of the timer's one second: the award has destroyed itself, but
        // the timer is still alive. Three more frames pass one second and remove the timer.
        // Comparing with true uses Unity's destroyed-object check.
        Frames(0.98f);
        Assert.Equal((false, true), (award == true, timer == true));
        Frames(0.06f);
        Assert.True(timer == null);
    }

    [Fact]
    public void The_camera_pans_at_the_edges_within_its_limit_and_zooms_within_20_to_40()
    {
        var camera = new GameObject("Main Camera", typeof(Camera), typeof(camerascalecontrol)).GetComponent<Camera>();
        camera.orthographicSize = 30;
        var zoom = camera.GetComponent<camerascalecontrol>();
        zoom.camera = camera;
        zoom.sensitive = 100;
        var right = new GameObject("右", typeof(camerapositioncontrol)).GetComponent<camerapositioncontrol>();
        right.diretion = new Vector3(2, 0, 0);
        right.target = camera.transform;
        right.limit = 5;
        Engine.hover = right.gameObject;
        // 50 frames at 2 units per second move the camera to x 2.
        Frames(1);
        Assert.Equal(2, camera.transform.position.x, 3);
        Input.SetMouseButton(0, true);
        // With the left button held the pan runs faster: it reaches the limit of 5 within half a
        // second, where 2 per second would reach only 3. Afterwards it stays between 5 and 5.13.
        Frames(0.5f);
        Assert.Equal(5, camera.transform.position.x, 2);
        Frames(1);
        Assert.InRange(camera.transform.position.x, 5f, 5.13f);
        right.diretion = new Vector3(-2, 0, 0);
        // Reversed for 3 s, the camera crosses the 10 units to the opposite limit of -5.
        Frames(3);
        Assert.InRange(camera.transform.position.x, -5.13f, -5f);
        Input.SetAxis("Mouse ScrollWheel", 1);
        Frames(1);
        // The zoom can pass its bound by about one frame's change before it stops: 40 to 42 when
        // scrolling up, 18 to 20 when scrolling down.
        Assert.InRange(camera.orthographicSize, 40, 42);
        Input.SetAxis("Mouse ScrollWheel", -1);
        Frames(2);
        Assert.InRange(camera.orthographicSize, 18, 20);
    }

    [Fact]
    public void A_dragged_object_follows_the_mouse_until_released_or_paused()
    {
        new GameObject("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        var box = new GameObject("箱子", typeof(clickmove));
        box.transform.position = new Vector3(1, 0, 0);
        Input.mousePosition = new Vector3(800, 450);
        Engine.hover = box;
        Input.SetMouseButton(0, true);
        Engine.Frame();
        Input.mousePosition = new Vector3(890, 540);
        Frames(0.04f);
        // The box keeps its offset from the grab point, and each 90 pixels of mouse travel move it
        // one unit, so x goes from 1 to 2 and y from 0 to 1.
        Assert.Equal((2, 1), (box.transform.position.x, box.transform.position.y));
        // With timeScale at 0 the box ignores the mouse; once time resumes, it catches up to the
        // newer x of 3.
        Time.timeScale = 0;
        Input.mousePosition = new Vector3(980, 540);
        Frames(0.04f);
        Assert.Equal(2, box.transform.position.x);
        Time.timeScale = 1;
        Frames(0.04f);
        Assert.Equal(3, box.transform.position.x, 3);
        // After release, moving the mouse back leaves the box where it was.
        Input.SetMouseButton(0, false);
        Frames(0.04f);
        Input.mousePosition = new Vector3(800, 450);
        Frames(0.04f);
        Assert.Equal(3, box.transform.position.x, 3);
    }

    [Fact]
    public void A_thrown_object_rises_falls_and_faces_against_its_flight()
    {
        var stone = new GameObject("石头", typeof(Rigidbody2D), typeof(抛物线测试));
        Engine.Frame();
        Vector2 v = stone.GetComponent<Rigidbody2D>().velocity;
        // The script launches the stone up and forward on its first frame, and on the next frame
        // its forward axis points opposite to the velocity.
        Assert.True(v.x > 0 && v.y > 0);
        Engine.Frame();
        Vector3 back = stone.transform.forward, flight = -((Vector3)v).normalized;
        Assert.Equal((flight.x, flight.y), (back.x, back.y));
        Frames(1);
        Assert.True(stone.GetComponent<Rigidbody2D>().velocity.y < 0);
        // After a second the stone is falling, so facing against its flight points its forward
        // axis upward.
        Assert.True(stone.transform.forward.y > 0);
    }

    [Fact]
    public void Effects_fade_their_light_randomize_their_pitch_and_rotate_in_local_or_world_space()
    {
        var flash = new GameObject("闪光", typeof(Light), typeof(ETFXLightFade));
        flash.GetComponent<Light>().intensity = 2;
        var sound = new GameObject("声音", typeof(AudioSource), typeof(ETFXPitchRandomizer));
        ETFXRotation Spinner(ETFXRotation.spaceEnum space)
        {
            var spin = new GameObject("旋转", typeof(ETFXRotation)).GetComponent<ETFXRotation>();
            spin.transform.Rotate(new Vector3(0, 0, 90));
            spin.rotateVector = new Vector3(0, 90, 0);
            spin.rotateSpace = space;
            return spin;
        }
        ETFXRotation local = Spinner(ETFXRotation.spaceEnum.Local), world = Spinner(ETFXRotation.spaceEnum.World);
        Frames(0.1f);
        // Intensity halves from 2 to 1 over 0.1 s; by 0.22 s the Light component is gone, while
        // the object remains.
        Assert.Equal(1, flash.GetComponent<Light>().intensity, 3);
        // The randomized pitch lands between 0.9 and 1.1.
        Assert.InRange(sound.GetComponent<AudioSource>().pitch, 0.9f, 1.1f);
        Frames(0.12f);
        Assert.True(flash.GetComponent<Light>() == null);
        Assert.True(flash == true);
        Frames(0.78f);
        // The three waits add up to 50 frames, one second, so each spinner, first turned 90
        // degrees about z, has turned 90 degrees about y. About its own y axis its forward ends up
        // pointing up; about the world's y axis it ends up along x.
        Assert.Equal((0, 1, 0), (Round(local.transform.forward.x), Round(local.transform.forward.y), Round(local.transform.forward.z)));
        Assert.Equal((1, 0, 0), (Round(world.transform.forward.x), Round(world.transform.forward.y), Round(world.transform.forward.z)));
    }

    /// <summary>
    /// Rounding to whole numbers absorbs float error in the rotated axes before the exact
    /// comparison.
    /// </summary>
    static int Round(float f) => (int)System.Math.Round(f);
}
