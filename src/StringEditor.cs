/*
 * Joins any number of strings into one, skipping null or empty entries, through one shared static
 * StringBuilder.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class StringEditor : MonoBehaviour {
    private static StringBuilder edit_string = new StringBuilder();

    public static string AddString(params string[] string_List) {
        // Clears the previous call's text; AddString("a", null, "b") returns "ab".
        edit_string.Remove(0, edit_string.Length);
        for (int i = 0, k = string_List.Length; i < k; i++) {
            if (!string.IsNullOrEmpty(string_List[i])) {
                edit_string.Append(string_List[i]);
            }
        }
        return edit_string.ToString();
    }
}
