// Stand-in for what Unity's UI would draw (engine stand-in; no Unity code): a text description of a page for the player's screen command.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.UI;

namespace UnityEngine.Host
{
    public static class UIDump
    {
        /// <summary>One line per active element under root, indented two spaces per level: the name, then a
        /// Text's text in quotes, an Image's sprite or RawImage's texture in brackets (and an Image's fill
        /// when below 1), an InputField's text after "input".</summary>
        public static IEnumerable<string> Describe(GameObject root)
        {
            List<string> lines = new List<string>();
            if (root != null && root.activeInHierarchy) Walk(root.transform, 0, lines);
            return lines;
        }

        static void Walk(Transform t, int depth, List<string> lines)
        {
            GameObject go = t.gameObject;
            if (!go.activeSelf) return;
            string line = new string(' ', depth * 2) + go.name;
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled) continue;
                if (c is Text text) line += " \"" + text.text.Replace("\n", "\\n") + "\"";
                else if (c is Image image)
                {
                    if (image.sprite != null) line += " [" + image.sprite.name + "]";
                    if (image.fillAmount < 1f) line += " fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
                }
                else if (c is RawImage raw && raw.texture != null) line += " [" + raw.texture.name + "]";
                else if (c is InputField input) line += " input \"" + input.text.Replace("\n", "\\n") + "\"";
            }
            lines.Add(line);
            foreach (Transform child in t.m_Children.ToArray()) Walk(child, depth + 1, lines);
        }
    }
}
