// The engine's part, which Unity does for the game: loads the scene, runs its frames and turns
// typed commands into the player's clicks, buttons and keys. It runs on the stand-in in stubs/.
using System;
using System.Globalization;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
    /// <summary>
    /// One frame's length, 0.015625 seconds: "wait 2" runs 128 frames, and each arrow key, like the
    /// first frame after loading, runs just one.
    /// </summary>
    public const float FrameTime = 1 / 64f;

    /// <summary>
    /// Printed at start-up and for any line that matches no command, including a click, wait or
    /// dropdown whose numbers do not parse.
    /// </summary>
    const string Commands = "Commands: image, cube, click X Y, up, down, left, right, wait S, next, camera, camera up, camera down, sound, quit, dropdown A B";

    public static MainGame mainGame;
    public static GameboardHolder gameboardHolder;
    public static GameObject camera;
    public static TMP_Text counterText, timerText;
    static BigStartImageHelper startImage;
    static StartCubeHelper startCube;
    static StartGameButton startGameButton;
    static CameraButton cameraButton;
    static CameraButtonUp cameraButtonUp;
    static CameraButtonDown cameraButtonDown;
    static SoundButton soundButton;
    static ButtonQuit buttonQuit;
    static DropdownSample dropdownSample;
    static TMP_Dropdown dropdownWithoutPlaceholder, dropdownWithPlaceholder;

    /// <summary>
    /// Builds the scene as the engine loads it, each serialized field set as the scene file sets
    /// it. Art is placeholders with only a name.
    /// </summary>
    public static void LoadScene()
    {
        // Emptying the scene list and the pressed keys first lets LoadScene run again, as each
        // test does, without the last scene's objects still getting frames or being found by name.
        Frame.Unload();
        camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 15, 0.17f);
        // The tests expect a second "camera" click to bring back exactly this z of 0.17 and tilt
        // of 90.69501.
        camera.transform.Rotate(Vector3.right, 90.69501f, Space.World);

        // The order matters: shortName is the first letter, giving B, W, Y, G, R and E, the
        // letters the level tables use, and the loop below pairs the first five with the brick
        // material fields by index.
        ColorSO[] colors = Array.ConvertAll(new[] { "Blue", "White", "Yellow", "Green", "Red", "Empty" }, name =>
        {
            ColorSO color = ScriptableObject.CreateInstance<ColorSO>();
            color.name = name;
            color.shortName = name[0];
            color.brickMaterial = new Material { name = name };
            return color;
        });
        // The name is the part before the space and shortName the last character, so "Square Q"
        // gives Square with Q, leaving S for Star.
        ShapeSO[] shapes = Array.ConvertAll(new[] { "Circle C", "Square Q", "Triangle T", "Hexagon H", "Star S" }, names =>
        {
            ShapeSO shape = ScriptableObject.CreateInstance<ShapeSO>();
            shape.name = names.Split(' ')[0];
            shape.shortName = names[^1];
            shape.brickMesh = new Mesh { name = shape.name };
            return shape;
        });

        GameObject game = new GameObject("Game");
        AudioSource audioSource = game.AddComponent<AudioSource>();
        gameboardHolder = game.AddComponent<GameboardHolder>();
        // GameboardHolder's colors and shapes fields are private, which is why Set searches
        // non-public fields too.
        Set(gameboardHolder, "colors", colors);
        Set(gameboardHolder, "shapes", shapes);
        mainGame = game.AddComponent<MainGame>();
        mainGame.audioSource = audioSource;
        // The audio lines print these names, clip0 to clip4, and the tests tell the sounds apart
        // by them.
        mainGame.soundClips = Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => new AudioClip { name = "clip" + i });
        Set(mainGame, "holderPrefab", Prefab("Holder"));
        // Instantiate copies components, so copies of these prefabs carry a BrixController, which
        // the click command and the tests look up.
        Set(mainGame, "brickPrefab", Prefab("Brick", true));
        Set(mainGame, "starPrefab", Prefab("Star", true));
        Set(mainGame, "starStarPrefab", Prefab("Star Star", true));
        Set(mainGame, "solutionHolderPrefab", Prefab("Solution Holder"));
        Set(mainGame, "solutionBrickPrefab", Prefab("Solution Brick"));
        Set(mainGame, "solutionStarStarPrefab", Prefab("Solution Star Star"));
        string[] materialFields = { "blueBrickMaterial", "whiteBrickMaterial", "yellowBrickMaterial", "greenBrickMaterial", "redBrickMaterial" };
        for (int i = 0; i < materialFields.Length; i++)
        {
            Set(mainGame, materialFields[i], colors[i].brickMaterial);
        }
        counterText = new GameObject("Moves").AddComponent<TextMeshProUGUI>();
        counterText.text = "Moves: 0";
        timerText = new GameObject("Timer").AddComponent<TextMeshProUGUI>();
        timerText.text = "Timer: 00:00:00";
        Set(mainGame, "counterText", counterText);
        Set(mainGame, "timerText", timerText);

        // Only these four get the mainGame reference; the camera, quit and dropdown scripts below
        // are created with no fields set.
        startImage = Wired<BigStartImageHelper>("Start Image");
        startCube = Wired<StartCubeHelper>("Start Cube");
        startGameButton = Wired<StartGameButton>("Start Game Button");
        soundButton = Wired<SoundButton>("Sound Button");
        cameraButton = new GameObject("Camera Button").AddComponent<CameraButton>();
        cameraButtonUp = new GameObject("Camera Up Button").AddComponent<CameraButtonUp>();
        cameraButtonDown = new GameObject("Camera Down Button").AddComponent<CameraButtonDown>();
        buttonQuit = new GameObject("Quit Button").AddComponent<ButtonQuit>();

        GameObject dropdown = new GameObject("Dropdown Sample");
        dropdownSample = dropdown.AddComponent<DropdownSample>();
        dropdownWithoutPlaceholder = new GameObject("Dropdown").AddComponent<TMP_Dropdown>();
        dropdownWithPlaceholder = new GameObject("Dropdown With Placeholder").AddComponent<TMP_Dropdown>();
        // The text sits on the sample's own object, which lets the dropdown command read it back
        // with GetComponent<TMP_Text>, as TextMeshProUGUI derives from TMP_Text.
        Set(dropdownSample, "text", dropdown.AddComponent<TextMeshProUGUI>());
        Set(dropdownSample, "dropdownWithoutPlaceholder", dropdownWithoutPlaceholder);
        Set(dropdownSample, "dropdownWithPlaceholder", dropdownWithPlaceholder);

        new GameObject("Brick Grid Pos").AddComponent<BrixGridPos>();
    }

    static void Set(object target, string field, object value)
    {
        // Looks a field up by name through reflection, private ones included; a name that matches
        // no field makes GetField return null, and SetValue then throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Prefab(string name, bool brick = false)
    {
        // The prefab joins the scene list like any GameObject, so a brick prefab's BrixController
        // is itself run each frame.
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<Renderer>();
        if (brick)
        {
            prefab.AddComponent<BrixController>();
        }
        return prefab;
    }

    static T Wired<T>(string name) where T : MonoBehaviour, new()
    {
        // T must declare a field named mainGame, or Set throws.
        T script = new GameObject(name).AddComponent<T>();
        Set(script, "mainGame", mainGame);
        return script;
    }

    /// <summary>Does one thing the player does, as the engine hands it to the scripts.</summary>
    public static void Command(string line)
    {
        // Splitting with RemoveEmptyEntries and joining with single spaces lets "  camera   up "
        // match "camera up".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (string.Join(" ", words))
        {
            case "image":
                // As in the engine, an inactive start image or cube takes no click, so the command
                // then does nothing.
                if (startImage.gameObject.activeSelf)
                {
                    startImage.OnPointerClick(new PointerEventData());
                }
                return;
            case "cube":
                if (startCube.gameObject.activeSelf)
                {
                    startCube.OnMouseDown();
                }
                return;
            case "up":
                Key(KeyCode.UpArrow);
                return;
            case "down":
                Key(KeyCode.DownArrow);
                return;
            case "left":
                Key(KeyCode.LeftArrow);
                return;
            case "right":
                Key(KeyCode.RightArrow);
                return;
            case "next":
                startGameButton.ClickButton();
                return;
            case "camera":
                cameraButton.ClickButton();
                PrintCamera();
                return;
            case "camera up":
                cameraButtonUp.ClickButton();
                PrintCamera();
                return;
            case "camera down":
                cameraButtonDown.ClickButton();
                PrintCamera();
                return;
            case "sound":
                soundButton.ClickButton();
                return;
            case "quit":
                buttonQuit.ClickButton();
                return;
        }
        if (words.Length == 3 && words[0] == "click" && int.TryParse(words[1], out int x) && int.TryParse(words[2], out int y))
        {
            // The brick is the one the board holds at [y][x]; an empty cell or one off the board
            // is not clicked.
            var board = gameboardHolder.newGameBoard;
            if (y >= 0 && y < board.Count && x >= 0 && x < board[y].Count && board[y][x] != null)
            {
                board[y][x].GetComponent<BrixController>().OnMouseDown();
            }
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            // Whole frames run until less than one is left, then one shorter frame: "wait 0.05"
            // runs three of 0.015625 and one of about 0.003125; zero or a negative time runs none.
            for (; seconds > 0; seconds -= FrameTime)
            {
                Frame.Run(Math.Min(seconds, FrameTime));
            }
        }
        else if (words.Length == 3 && words[0] == "dropdown" && int.TryParse(words[1], out int first) && int.TryParse(words[2], out int second))
        {
            // Both values are set before the click so the sample reads this pair, and its result
            // is printed from the text component wired in LoadScene.
            dropdownWithoutPlaceholder.value = first;
            dropdownWithPlaceholder.value = second;
            dropdownSample.OnButtonClick();
            Console.WriteLine(dropdownSample.GetComponent<TMP_Text>().text);
        }
        else
        {
            Console.WriteLine(Commands);
        }
    }

    static void Key(KeyCode key)
    {
        // The key counts as down for exactly this one frame, as Frame.Run forgets pressed keys
        // when it ends.
        Input.Press(key);
        Frame.Run(FrameTime);
    }

    static void PrintCamera()
    {
        Console.WriteLine("Camera at " + camera.transform.position + ", angles " + camera.transform.eulerAngles);
    }

    public static void Main()
    {
        LoadScene();
        // One frame runs before the first command, so each active script's Start has been called
        // when input begins.
        Frame.Run(FrameTime);
        Console.WriteLine(Commands);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                // As the engine does, a script's exception is logged and the game goes on.
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            // Printed after every line, failed ones too, so each command's effect on moves and
            // timer shows.
            Console.WriteLine(counterText.text + "   " + timerText.text);
        }
    }
}
