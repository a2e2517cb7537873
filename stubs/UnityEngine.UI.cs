// A plain stand-in for Unity's UI text: nothing is drawn, a new text is printed as it is set.
namespace UnityEngine.UI;

public class Text : Component
{
    string shown;
    public string text { get => shown; set => System.Console.WriteLine(shown = value); }
}
