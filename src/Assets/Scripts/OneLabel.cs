/*
 * Holds a text and a tag, both starting as empty strings rather than null.
 */
using UnityEngine;

public class OneLabel {
	public string Text=string.Empty;
	public string Tag=string.Empty;
	
}
