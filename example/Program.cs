using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

// Запуск игры вместо движка Unity: грузит меню, гоняет кадры по 1/60 с без ожидания
// и подаёт ввод со стандартного входа: строки "<секунды> <ввод>".
const float step = 1f / 60f;
var frame = 0;
var screen = Console.Out;
Console.SetOut(new StampedWriter(screen, () => frame * step));

// Каждая строка достаётся первому кадру, который доходит до её времени
var inputs = new List<(int frame, string input)>();
string line;
while ((line = Console.In.ReadLine()) != null)
{
    var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length < 2) continue;
    var seconds = float.Parse(parts[0], CultureInfo.InvariantCulture);
    inputs.Add((Math.Max(1, (int)Math.Ceiling(seconds / step - 0.001f)), parts[1].Trim()));
}

Scenes.Register();
SceneManager.LoadScene(0);
var last = 0;
inputs.ForEach(i => last = Math.Max(last, i.frame));
for (frame = 1; frame <= last; frame++)
{
    var keys = new List<KeyCode>();
    foreach (var (at, input) in inputs)
    {
        if (at != frame || input == "show") continue;
        if (Enum.TryParse(input, out KeyCode key)) keys.Add(key);
        else Press(input);
    }
    Engine.Frame(step, keys.ToArray());
    foreach (var (at, input) in inputs)
        if (at == frame && input == "show") Show();
}

// Кнопка: вызывает публичный метод компонента сцены, как кнопка, связанная в сцене
static void Press(string button)
{
    var names = button.Split('.');
    foreach (var behaviour in Object.FindObjectsByType<MonoBehaviour>())
        if (names.Length == 2 && behaviour.GetType().Name == names[0])
        {
            behaviour.GetType().GetMethod(names[1]).Invoke(behaviour, null);
            return;
        }
    Console.WriteLine("no button " + button + " in this scene");
}

// Экран: сцена, позиция песни, активные объекты с текстом и цветом, ноты по дорожкам
static void Show()
{
    var conductor = Object.FindAnyObjectByType<Conductor>();
    Console.WriteLine("screen: scene " + SceneManager.GetActiveScene().name
        + (conductor != null ? ", song at " + conductor.songPosition.ToString("0.00", CultureInfo.InvariantCulture) + " s" : ""));
    var lanes = new int[4];
    foreach (var transform in Object.FindObjectsByType<Transform>())
    {
        var item = transform.gameObject;
        var note = item.GetComponent<NoteMovement>();
        if (note != null)
        {
            lanes[note.lane]++;
            continue;
        }
        var text = item.GetComponent<TextMeshProUGUI>();
        Console.WriteLine("  " + item.name + (text != null ? " \"" + text.text + "\" " + text.color : ""));
    }
    Console.WriteLine("  falling notes per lane: " + string.Join(" ", lanes));
}

/// <summary>Ставит перед каждой строкой вывода время движка.</summary>
class StampedWriter : TextWriter
{
    readonly TextWriter output;
    readonly Func<float> clock;

    public StampedWriter(TextWriter output, Func<float> clock)
    {
        this.output = output;
        this.clock = clock;
    }

    public override Encoding Encoding => output.Encoding;

    public override void WriteLine(string value) => output.WriteLine(clock().ToString("0.00", CultureInfo.InvariantCulture).PadLeft(7) + "  " + value);
}
