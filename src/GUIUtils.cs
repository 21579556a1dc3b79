using UnityEngine;

public class GUIUtils
{
	public static GUISkin LGSkin { get; private set; }

	public static GUIStyle Error { get; private set; }
	public static GUIStyle LabelRight { get; private set; }
	public static GUIStyle LabelCenter { get; private set; }
	public static GUIStyle LargeTextBox { get; private set; }
	public static GUIStyle OpaqueBox { get; private set; }

	public static void InitializeSkin()
	{
		LGSkin = Resources.Load<GUISkin>("DefaultSkin");
		// All fonts scale with screen height: at 1080 px, 1080/42 gives a size of 25.
		LGSkin.label.fontSize = Screen.height / 42;
		LGSkin.label.alignment = TextAnchor.MiddleLeft;
		LGSkin.button.fontSize = Screen.height / 42;
		LGSkin.textField.fontSize = Screen.height / 42;
		LGSkin.textField.alignment = TextAnchor.MiddleLeft;
		LGSkin.box.fontSize = Screen.height / 42;
		LGSkin.box.alignment = TextAnchor.MiddleCenter;

		// The styles are built from the active "label" style, so this must run after a skin is
		// loaded and within GUI use.
		Error = new GUIStyle("label");
		Error.fontSize = Screen.height / 42;
		Error.normal.textColor = new Color(1f, 0.2f, 0.2f);
		Error.alignment = TextAnchor.MiddleCenter;

		LabelRight = new GUIStyle("label");
		LabelRight.fontSize = Screen.height / 42;
		LabelRight.normal.textColor = Color.white;
		LabelRight.alignment = TextAnchor.MiddleRight;

		LargeTextBox = new GUIStyle(LGSkin.box);
		// Twice the normal size roughly, e.g. 1080/24 gives 45.
		LargeTextBox.fontSize = Screen.height / 24;
		LargeTextBox.normal.textColor = Color.white;
		LargeTextBox.alignment = TextAnchor.MiddleCenter;

		LabelCenter = new GUIStyle("label");
		LabelCenter.fontSize = Screen.height / 42;
		LabelCenter.normal.textColor = Color.white;
		LabelCenter.alignment = TextAnchor.MiddleCenter;
	}

	/// <summary>
	/// Places the given element on the grid corresponding to the indexes given in the resolution ratio.
	/// </summary>
	/// <param name="x">The x left position of the element in the grid</param>
	/// <param name="y">The y up position of the element in the grid</param>
	/// <param name="width">The width of the element on the grid</param>
	/// <param name="height">The height of the element on the grid</param>
	public static Rect AlignOnGrid(int x, int y, int width, int height)
	{
		// The screen is a 42x42 grid, so cells are not square unless the screen is; at 1920x1080 a
		// cell is about 45.7 by 25.7 px.
		float cellWidth = Screen.width / 42f;
		float cellHeight = Screen.height / 42f;

		return new Rect(cellWidth * x, cellHeight * y, cellWidth * width, cellHeight * height);
	}

	public static Rect AlignOnGridCenter(int x, int y, int width, int height, float size)
	{
		float cellWidth = Screen.width / 42f;
		float cellHeight = Screen.height / 42f;

		float cellxCenter = cellWidth * x + cellWidth * width / 2f;
		float cellyCenter = cellHeight * y + cellHeight * height / 2f;


		// Returns a square of size*cellHeight sides centred in the cell block, using height for
		// both sides so it keeps its shape on wide screens.
		return new Rect(cellxCenter - (cellHeight * size) / 2, cellyCenter - (cellHeight * size) / 2, cellHeight * size, cellHeight * size);
	}

	/// <summary>
	/// Return null if the given string can be parsed into an integer, or an error message if the string can't be drawed into an integer, or if the integer is out of bound.
	/// </summary>
	public static string TestParseInt(string toParse, int min, int max)
	{
		try
		{
			// Null, empty and overflowing input all throw and land in the catch, giving the
			// non-numeric message.
			int result = int.Parse(toParse);
			// Both bounds are inclusive.
			if(result > max)
			{
				return "valeur non valide: valeur au dessus du maximum de " + max + ".";
			}
			if(result < min)
			{
				return "valeur non valide: valeur en dessous du minimum de " + min + ".";
			}
		}
		catch {
			return "valeur non valide: contient des caractere non numerique.";
		}
		return null;
	}

	public static Texture2D MakeTexture( int width, int height, Color color )
	{
		// Fills every pixel with the same colour; Apply uploads the pixels to the GPU.
		Color[] pix = new Color[width * height];
		for( int i = 0; i < pix.Length; ++i )
		{
			pix[i] = color;
		}
 
		Texture2D result = new Texture2D( width, height );
		result.SetPixels( pix );
		result.Apply();
 
		return result;
	}
}
