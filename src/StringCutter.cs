/*
 * Cutter copies the label text into show_label and shortens anything over ten characters to its
 * first ten plus "...".
 */
using UnityEngine.UI;
using UnityEngine;

public class StringCutter : MonoBehaviour
{
    public Text label;
    public Text show_label;

    public void Cutter()
    {
        if (label.text.Length > 10)
            show_label.text = label.text.Substring(0, 10) + "...";
        else
            show_label.text = label.text;
    }
}
