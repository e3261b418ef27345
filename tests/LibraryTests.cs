/*
 * Exercises the game's helper code and loose scene components directly rather than through menus:
 * resource loading and release, file helpers, DES round trips, coin shape builders, small
 * calculators, and components added by hand to a running game. Most tests reset the engine world
 * and build their own objects; the last starts the whole game so its components find the data
 * singletons, camera and player they read. Near, Of and Take turn results into values that compare
 * within 0.001 or exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 22: the library calls and the scene components no scene holds, used as their callers would.
/// </summary>
public class LibraryTests
{
    /// <summary>
    /// Compares by distance so float rounding from rotations and tangents does not fail points that
    /// match.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + " got " + actual);
    }

    /// <summary>
    /// Flattens a rect so Assert.Equal compares all four values at once.
    /// </summary>
    private static float[] Of(Rect r)
    {
        return new[] { r.x, r.y, r.width, r.height };
    }

    // The positions of every live object of that name, renamed as counted so the next Find sees the rest.
    private static List<Vector3> Take(string name)
    {
        List<Vector3> found = new List<Vector3>();
        // Renaming each counted coin is what lets the next Find reach another and the loop end;
        // the list keeps Find's order, which the shape checks below read as placing order.
        for (GameObject go = GameObject.Find(name); go != null; go = GameObject.Find(name))
        {
            found.Add(go.transform.position);
            go.name = "Counted";
        }
        return found;
    }

    [Fact]
    public void ResourcesLoadByPathAndRelease()
    {
        // A bare world: no scene, only what the test makes.
        EngineHost.Reset();
        ResGameObject res = ObjectLoader.LoadGameObject("Prefabs/Effect/Model/E_Hit");
        GameObject copy = res.pGameObject;
        // The loader keeps the prefab and hands out a separate instance, named without a clone
        // suffix.
        Assert.True(res.pInit && copy != res.pPrefab);
        Assert.Equal("E_Hit", copy.name);
        res.Destroy();
        // Destroy removes the instance, which then compares equal to null as destroyed Unity
        // objects do, and resets pInit and pPath.
        Assert.True(copy == null && !res.pInit && res.pPath == "");

        ResTextAsset text = ObjectLoader.LoadTextAsset("Data/RoleData");
        // Text assets hold the file read, here a table starting with its Id column.
        Assert.StartsWith("Id,", text.pText.text);
        ResTexture2D tex = ObjectLoader.LoadTexture2D("Image/101");
        ResMaterial mat = ObjectLoader.LoadMaterial("Materials/Road");
        ResSprite sprite = ObjectLoader.LoadSprite("Image/102");
        Assert.Equal(new[] { "101", "Road", "102" }, new[] { tex.pTexture.name, mat.pMaterial.name, sprite.pSprite.name });
        // Every holder kind is released through the shared ResObject.Destroy.
        foreach (ResObject loaded in new ResObject[] { text, tex, mat, sprite })
        {
            loaded.Destroy();
        }
        Assert.Null(text.pText);

        // Missing, empty and null paths all give null rather than throwing, so callers must check
        // the result.
        Assert.Null(ObjectLoader.LoadGameObject("Prefabs/Effect/Model/Nothing"));
        Assert.Null(ObjectLoader.LoadTextAsset("Data/Nothing"));
        Assert.Null(ObjectLoader.LoadGameObject(""));
        Assert.Null(ObjectLoader.LoadTextAsset(""));
        Assert.Null(ObjectLoader.LoadTexture2D(""));
        Assert.Null(ObjectLoader.LoadMaterial(null));
        Assert.Null(ObjectLoader.LoadSprite(""));
    }

    [Fact]
    public void FilesSaveLoadAndCopy()
    {
        // A new folder per run, deleted in finally even when an assert fails.
        string root = Path.Combine(Path.GetTempPath(), "lib-test-" + Guid.NewGuid().ToString("N"));
        try
        {
            string bin = Path.Combine(root, "from", "deep", "a.bin");
            // SaveBytes creates the missing from/deep folders; the second, shorter save replaces
            // the file whole, leaving 9 with no trailing 2, 3.
            FileUtils.SaveBytes(bin, new byte[] { 1, 2, 3 });
            FileUtils.SaveBytes(bin, new byte[] { 9 });
            Assert.Equal(new byte[] { 9 }, FileUtils.LoadByteFromFile(bin));
            // A missing file reads as null bytes but as an empty string of text.
            Assert.Null(FileUtils.LoadByteFromFile(Path.Combine(root, "none.bin")));
            string txt = Path.Combine(root, "from", "b.txt");
            FileUtils.SaveText(txt, "很长的一段文字");
            FileUtils.SaveText(txt, "金币");
            Assert.Equal("金币", FileUtils.LoadFile(txt));
            Assert.Equal("", FileUtils.LoadFile(Path.Combine(root, "none.txt")));
            string log = Path.Combine(root, "from", "c.txt");
            // CreateOrWriteFile replaces rather than appends, and ends what it writes with a
            // newline.
            FileUtils.CreateOrWriteFile(log, "first and longer");
            FileUtils.CreateOrWriteFile(log, "second");
            Assert.Equal("second" + Environment.NewLine, FileUtils.LoadFile(log));

            // CopyFolder copies nested folders too; the target path given here ends in a slash.
            FileUtils.CopyFolder(Path.Combine(root, "from"), Path.Combine(root, "to") + "/");
            Assert.Equal(new byte[] { 9 }, FileUtils.LoadByteFromFile(Path.Combine(root, "to", "deep", "a.bin")));
            string copy = Path.Combine(root, "to", "b.txt");
            Assert.Equal("金币", FileUtils.LoadFile(copy));
            // Overwrite true replaces the earlier copy; false with the target in place throws
            // IOException.
            FileUtils.CopyFile(log, copy, true);
            Assert.Equal("second" + Environment.NewLine, FileUtils.LoadFile(copy));
            Assert.Throws<IOException>(() => FileUtils.CopyFile(txt, copy, false));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    [Fact]
    public void DesEncryptsAndDecryptsWithAGeneratedKey()
    {
        // The generated key is 8 characters, taken as 8 ASCII bytes, the key size DES uses.
        string key = DESCrypto.GenerateKey();
        Assert.Equal(8, key.Length);
        byte[] keyBytes = Encoding.ASCII.GetBytes(key);
        byte[] plain = Encoding.UTF8.GetBytes("存档 LocalSetting 123");
        // The 23 UTF-8 bytes come back as whole 8-byte blocks, differ from the plain text at the
        // start and decrypt back with the same key.
        byte[] secret = DESCrypto.Encrypt(plain, keyBytes);
        Assert.Equal(0, secret.Length % 8);
        Assert.NotEqual(plain, secret[..plain.Length]);
        Assert.Equal(plain, DESCrypto.Decrypt(secret, keyBytes));
    }

    [Fact]
    public void CoinShapesPlaceCopiesOfTheCoin()
    {
        EngineHost.Reset();
        // Mesh bounds 2 wide times scale 0.5 give the 1-unit width that every spacing below is
        // built on.
        GameObject coin = new GameObject("Coin", typeof(MeshFilter));
        coin.GetComponent<MeshFilter>().mesh.bounds = new Bounds(Vector3.zero, new Vector3(2f, 2f, 0.2f));
        coin.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        coin.transform.position = new Vector3(0f, -50f, 0f);
        GameObject holder = new GameObject("Shapes");
        holder.AddComponent<test>().obj = coin.transform;
        // One frame runs test.Start, which lays out the first shape.
        EngineHost.Frame();

        // test.Start: a row of 6 along z (coin width 1) ending in an arrowhead.
        PropManager pm = holder.GetComponent<PropManager>();
        // h = tan 30° ≈ 0.577: the head's arms fall back one unit in z for each h outward, 30° off
        // the row, with the tip at z 5 after coins 0 to 4.
        float h = Mathf.Tan(30f * Mathf.Deg2Rad);
        List<Vector3> arrow = Take("Coin(Clone)");
        Assert.Equal(10, arrow.Count);
        Vector3[] arrowAt = { new Vector3(0, 0, 5), new Vector3(0, -h, 4), new Vector3(0, h, 4), new Vector3(0, 2 * h, 3), new Vector3(0, -2 * h, 3) };
        for (int i = 0; i < 5; i++)
        {
            Near(arrowAt[i], arrow[i + 5]);
        }

        // Spacing is coin width plus gap, 1 + 0.5 = 1.5, so z 0, 1.5, 3.
        pm.LoadCoinLine(coin.transform, new Vector3(1, 0, 0), 3, 0.5f);
        Assert.Equal(new[] { 0f, 1.5f, 3f }, Take("Coin(Clone)").ConvertAll(p => p.z));
        // Two rows of three with no gap; the second row at y 1 runs back, z 2, 1, 0.
        pm.LoadCoinSquare(coin.transform, Vector3.zero, 2, 3, 0f);
        List<Vector3> square = Take("Coin(Clone)");
        Assert.Equal(new[] { 0f, 1f, 2f, 2f, 1f, 0f }, square.ConvertAll(p => p.z));
        Assert.Equal(new[] { 0f, 0f, 0f, 1f, 1f, 1f }, square.ConvertAll(p => p.y));
        // Rows of 3, 2 and 1, each shorter row set half a width in and running the other way: z 0,
        // 1, 2, then 1.5, 0.5, then 1.
        pm.LoadCoinTriangle(coin.transform, Vector3.zero, 3, 0f);
        Assert.Equal(new[] { 0f, 1f, 2f, 1.5f, 0.5f, 1f }, Take("Coin(Clone)").ConvertAll(p => p.z));
        // Five coins one unit apart from z 1, with heights 0, 0.6, 0.8, 0.6, 0 that fit y = 0.8 -
        // 0.2(z - 3)^2.
        pm.LoadCoinCurve(coin.transform, Vector3.zero, 5, 1f);
        List<Vector3> curve = Take("Coin(Clone)");
        float[] ys = { 0f, 0.6f, 0.8f, 0.6f, 0f };
        for (int i = 0; i < 5; i++)
        {
            Near(new Vector3(0, ys[i], i + 1), curve[i]);
        }
        // Eight coins; the last lies one unit up and 2h back, the same 30° slope as the arrowhead.
        pm.LoadCoinMethodUp(coin.transform, Vector3.zero, 4, 0f);
        List<Vector3> up = Take("Coin(Clone)");
        Assert.Equal(8, up.Count);
        Near(new Vector3(0, 1, -2 * h), up[7]);
        GameRunner.AssertNoException();
    }

    [Fact]
    public void SmallCalculatorsGiveTheirResults()
    {
        EngineHost.Reset();
        // From the origin to (1, 1) the angle is 45 degrees, checked to 3 places.
        Assert.Equal(45f, MyMath.GetAngle(Vector3.zero, new Vector3(1, 1, 0)), 3);

        CalOnGUI gui = new GameObject("Gui").AddComponent<CalOnGUI>();
        // The factors are the screen size over a 2048 by 1536 reference.
        float fx = Screen.width / 2048f;
        float fy = Screen.height / 1536f;
        Assert.Equal(new Vector2(fx, fy), gui.GetFactor());
        // A 200 square centred on (1024, 768) gives (1024 - 100) and (768 - 100), each times fx,
        // as are its sides; passing true scales all four by fy instead, so (0 - 100) * fy.
        Assert.Equal(new[] { 924f * fx, 668f * fx, 200f * fx, 200f * fx }, Of(gui.SetGUI(1024f, 768f, 200f)));
        Assert.Equal(new[] { -100f * fy, -100f * fy, 200f * fy, 200f * fy }, Of(gui.SetGUI(0f, 0f, 200f, true)));
        // With a 1024 by 768 reference every value is the input times 0.5: centred, (1024 - 100) *
        // 0.5 = 462 and (768 - 50) * 0.5 = 359; with true the point is the corner, 100 * 0.5 = 50.
        Assert.Equal(new[] { 462f, 359f, 100f, 50f }, Of(gui.SetGUI(1024f, 768f, 200f, 100f, 1024f, 768f)));
        Assert.Equal(new[] { 50f, 50f, 100f, 50f }, Of(gui.SetGUI(100f, 100f, 200f, 100f, 1024f, 768f, true)));

        // With a Text set, the counter writes its rate there; with none, it disables itself.
        UIFps fps = new GameObject("Fps", typeof(Text)).AddComponent<UIFps>();
        fps.fpsText = fps.GetComponent<Text>();
        UIFps idle = new GameObject("NoText").AddComponent<UIFps>();
        EngineHost.Wait(1f);
        // One second of frames reads 30.00 frames per second.
        Assert.Equal("30.00", fps.fpsText.text);
        Assert.False(idle.enabled);
        fps.fpsText.text = "";
        // Halving timeScale still reads 30.00, so the count follows real time rather than scaled
        // time.
        Time.timeScale = 0.5f;
        EngineHost.Wait(1.5f);
        Assert.Equal("30.00", fps.fpsText.text);
        Time.timeScale = 1f;

        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(0, 0, 5);
        target.transform.localScale = new Vector3(2, 2, 2);
        target.transform.rotation = Quaternion.Euler(0, 90, 0);
        // The model effect is parented to the target yet placed at the given world point, its
        // world scale held at one against the parent's 2 and the parent's 90° turn kept.
        GameObject model = EffectService.Instance.CreateModelEffect(target.transform, "E_Hit", new Vector3(1, 2, 3));
        Assert.True(model.name == "E_Hit(Clone)" && model.transform.parent == target.transform);
        Near(new Vector3(1, 2, 3), model.transform.position);
        Near(Vector3.one, model.transform.lossyScale);
        Assert.Equal(90f, model.transform.eulerAngles.y, 2);
        // With false the UI effect is left unparented at the given point; an empty name gives
        // null.
        GameObject ui = EffectService.Instance.CreateUIEffect(target.transform, "E_Star", new Vector3(4, 0, 0), false);
        Assert.True(ui.name == "E_Star(Clone)" && ui.transform.parent == null);
        Near(new Vector3(4, 0, 0), ui.transform.position);
        Assert.Null(EffectService.Instance.CreateModelEffect(target.transform, "", Vector3.zero));
    }

    [Fact]
    public void LeftoverSceneComponentsWorkWhereTheyAreAdded()
    {
        // The full game, with the tutorial set to its FinishAll step before the classic button
        // starts a run.
        GameRunner.Start();
        MonoSingleton<TutorialManager>.Instance.StartNextTutorial(ETutorialStep.FinishAll);
        GameRunner.Click("Classic_Btn", 3f);
        Vector3 far = new Vector3(500f, 500f, 500f);
        GameObject scoreGo = new GameObject("Score", typeof(Text), typeof(ScoreManager));
        GameObject coin = new GameObject("PickCoin", typeof(SphereCollider));
        coin.GetComponent<SphereCollider>().isTrigger = true;
        coin.transform.position = far;
        coin.AddComponent<PropCheck>().effectHit = Resources.Load<GameObject>("Prefabs/Effect/Model/E_Hit");
        GameObject other = new GameObject("OtherCoin", typeof(SphereCollider));
        other.transform.position = far + Vector3.right * 50f;
        other.AddComponent<PropCheck>().effectHit = coin.GetComponent<PropCheck>().effectHit;
        // The Rigidbody makes Body's collider a moving one, which the coin triggers need.
        GameObject body = new GameObject("Body", typeof(BoxCollider), typeof(Rigidbody));
        body.transform.position = far;
        // Body overlaps the coin while untagged, then moves 5 up; the coin survives, so untagged
        // bodies are not counted.
        EngineHost.Wait(0.1f);
        body.transform.position = far + Vector3.up * 5f;
        EngineHost.Wait(0.1f);
        Assert.True(coin != null);
        // Tagged and moved back, Body enters again: the coin goes, the score text shows 10 and the
        // hit effect sits 0.5 above the coin's place.
        body.tag = "Player";
        body.transform.position = far;
        EngineHost.Wait(0.1f);
        Assert.True(coin == null);
        Assert.Equal("得分：10", scoreGo.GetComponent<Text>().text);
        GameObject hit = GameObject.Find("E_Hit(Clone)");
        Near(far + Vector3.up * 0.5f, hit.transform.position);
        // A coin hit after the first is gone still sounds.
        other.SendMessage("OnTriggerEnter", body.GetComponent<BoxCollider>());
        Assert.True(SingletonNoMono<AudioManager>.Instance.IsAudioPlaying(EnumDataDef.AUDIO.Coin));

        GameObject enemy = new GameObject("Enemy", typeof(Animator), typeof(AudioSource), typeof(CapsuleCollider), typeof(Rigidbody), typeof(NavMeshAgent));
        enemy.transform.position = far + Vector3.right * 20f;
        ParticleSystem sparks = new GameObject("Sparks", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        sparks.transform.parent = enemy.transform;
        EnemyHealth foe = enemy.AddComponent<EnemyHealth>();
        foe.deathClip = Resources.Load<AudioClip>("Audio/EnemyDeath");
        // 30 damage takes health from 100 to 70, moves the child sparks to the hit point and plays
        // them; the collider stays solid while alive.
        foe.TakeDamage(30, far);
        Assert.Equal(70, foe.currentHealth);
        Near(far, sparks.transform.position);
        Assert.True(sparks.isPlaying && !enemy.GetComponent<CapsuleCollider>().isTrigger);
        // Two more hits of 80 reach -10: dead, the collider turns into a trigger and the death
        // clip plays.
        foe.TakeDamage(80, far);
        foe.TakeDamage(80, far);
        Assert.Equal(-10, foe.currentHealth);
        AudioSource voice = enemy.GetComponent<AudioSource>();
        Assert.True(enemy.GetComponent<CapsuleCollider>().isTrigger && voice.clip == foe.deathClip && voice.isPlaying);
        // Sinking turns off the nav agent and makes the body kinematic; 0.5 s later it is 1.25
        // lower, 2.5 units a second.
        foe.StartSinking();
        Assert.True(!enemy.GetComponent<NavMeshAgent>().enabled && enemy.GetComponent<Rigidbody>().isKinematic);
        EngineHost.Wait(0.5f);
        Assert.Equal(far.y - 1.25f, enemy.transform.position.y, 2);
        // The score is now 30: 10 from the coin and 20 added since.
        Assert.Equal(30, ScoreManager.score);
        // By 1.1 s after sinking the enemy has been destroyed, and the coin's hit effect is gone
        // as well.
        EngineHost.Wait(0.6f);
        Assert.True(enemy == null && hit == null);

        // The background layers slide while the run goes on; one past x -9 goes round to the far end.
        GameObject bg = new GameObject("Bg");
        Transform near = new GameObject("Near").transform;
        Transform edge = new GameObject("Edge").transform;
        near.parent = edge.parent = bg.transform;
        edge.localPosition = new Vector3(-8.95f, 0f, 0f);
        // At -3 a second, 0.1 s takes Near to -0.3; Edge reaches -9.25, past -9, so 20.48 is
        // added, giving 11.23.
        bg.AddComponent<BGAnimation>().moveDeltaPos = new Vector3(-3f, 0f, 0f);
        EngineHost.Wait(0.1f);
        Assert.Equal(-0.3f, near.localPosition.x, 3);
        Assert.Equal(-9.25f + 20.48f, edge.localPosition.x, 3);
        // While paused the layers hold still: Near stays at -0.3.
        DataCenter.Instance.GameData.IsPause = true;
        EngineHost.Wait(0.1f);
        DataCenter.Instance.GameData.IsPause = false;
        Assert.Equal(-0.3f, near.localPosition.x, 3);

        Transform cam = Camera.main.transform;
        GameObject[] skies = { new GameObject("Sky0"), new GameObject("Sky1"), new GameObject("Sky2") };
        // Sky1 is set 100 to the left and Sky2 straight ahead, both 10 in front of the camera;
        // Sky0 stays at the origin.
        skies[1].transform.position = cam.position + cam.rotation * new Vector3(-100f, 0f, 10f);
        skies[2].transform.position = cam.position + cam.rotation * new Vector3(0f, 0f, 10f);
        SkyCheck sky = new GameObject("Sky").AddComponent<SkyCheck>();
        sky.SkyBg = (GameObject[])skies.Clone();
        // After one frame the list turns one place, Sky0 going last, and Sky0 is moved to 10.24
        // along z from Sky1.
        EngineHost.Frame();
        Assert.Equal(new[] { skies[1], skies[2], skies[0] }, sky.SkyBg);
        Near(skies[1].transform.position + new Vector3(0f, 0f, 10.24f), skies[0].transform.position);

        AddBackground back = new GameObject("Back").AddComponent<AddBackground>();
        back.mtexture = Resources.Load<Texture2D>("Image/Background");
        GameObject hud = new GameObject("HUD", typeof(HUDRoot));
        GameObject warn = new GameObject("Warn", typeof(WarnSelfDestroy));
        GameObject strip = new GameObject("Strip", typeof(BgMove));
        // OnBecameInvisible moves the strip 10.24 along z, here from the origin.
        strip.SendMessage("OnBecameInvisible", null);
        Near(new Vector3(0f, 0f, 10.24f), strip.transform.position);
        EngineHost.Wait(0.1f);
        GUITexture picture = back.GetComponent<GUITexture>();
        Assert.Same(back.mtexture, picture.texture);
        // The background texture is drawn from x 65 at the full screen size.
        Assert.Equal(new[] { 65f, 0f, Screen.width, Screen.height }, Of(picture.pixelInset));
        // HUDRoot keeps the object it sits on in a static field.
        Assert.Same(hud, HUDRoot.go);
        // The warning is still there after 0.1 s and gone by 0.3 s.
        Assert.True(warn != null);
        EngineHost.Wait(0.2f);
        Assert.True(warn == null);

        GameObject bar = new GameObject("HP", typeof(Slider), typeof(Image));
        PlayerHealth health = bar.AddComponent<PlayerHealth>();
        health.healthSlider = bar.GetComponent<Slider>();
        // maxValue must be set first: the slider keeps its value between minValue and maxValue, 1
        // by default, so 150 would be cut to 1.
        health.healthSlider.maxValue = health.startingHealth;
        health.damageImage = bar.GetComponent<Image>();
        GameObject over = new GameObject("GameOver", typeof(Animator));
        GameOverManager overManager = over.AddComponent<GameOverManager>();
        overManager.playerHealth = health;
        overManager.restartDelay = 1f;
        // 50 damage shows 150 on the bar; the next frame flashes the image, which fades to almost
        // clear within 0.5 s.
        health.TakeDamage(50);
        Assert.Equal(150f, health.healthSlider.value);
        EngineHost.Frame();
        Assert.Equal(health.flashColour, health.damageImage.color);
        EngineHost.Wait(0.5f);
        Assert.True(health.damageImage.color.a < 0.01f);
        // 200 more is fatal: the player's model goes to its dead state.
        health.TakeDamage(200);
        AnimatorManager model = PlayerController.Instance.GetComponentInChildren<AnimatorManager>();
        Assert.Equal(Animator.StringToHash("dead"), model.curState);
        // The game-over object outlives 0.8 s but not 1.1 s, around its 1 s restart delay, and the
        // scene is GameScreen afterwards.
        EngineHost.Wait(0.8f);
        Assert.True(over != null);
        EngineHost.Wait(0.3f);
        Assert.True(over == null);
        Assert.Equal("GameScreen", Application.loadedLevelName);

        GameObject start = new GameObject("Start", typeof(StartGame));
        // Close asks the engine to quit; Start destroys its own object and leaves the scene as it
        // is.
        start.SendMessage("CloseButtonClick", null);
        Assert.True(EngineHost.QuitRequested);
        start.SendMessage("StartButtonClick", null);
        Assert.True(start == null);
        Assert.Equal("GameScreen", Application.loadedLevelName);
        GameRunner.AssertNoException();
    }
}
