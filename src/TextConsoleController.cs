/*
 * Types a line into its GUIText one character at a time after PrintLineOfText, then sends
 * PrintNextLine up the hierarchy.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TextConsoleController : MonoBehaviour
{
	public string currentText;

	public string targetText;

	public bool isPrintingLine;

	public float characterTick;

	private float characterWait;

	public int currentChar;

	public TextConsoleController()
	{
		currentText = string.Empty;
		targetText = string.Empty;
		characterWait = 0.025f;
	}

	public virtual void PrintLineOfText(string txt)
	{
		targetText = txt;
		isPrintingLine = true;
	}

	public virtual void Update()
	{
		if (isPrintingLine)
		{
			// A character is added only once the tick exceeds 0.025 s, and that frame adds no
			// time: at 60 fps the tick goes 0.017, 0.033, then a character, about 20 characters
			// per second.
			if (!(characterTick <= characterWait))
			{
				if (currentChar < Extensions.get_length(targetText))
				{
					characterTick = 0;
					currentText = RuntimeServices.op_Addition(currentText, targetText[currentChar]);
					currentChar = checked(currentChar + 1);
					guiText.text = currentText;
				}
				else
				{
					isPrintingLine = false;
					SendMessageUpwards("PrintNextLine");
				}
			}
			else
			{
				characterTick += Time.deltaTime;
			}
		}
	}

	public virtual void Main()
	{
	}
}
