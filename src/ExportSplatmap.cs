/*
 * On Awake, encodes the assigned splat texture as PNG and writes it to splatmap.png in the working
 * directory, overwriting any file already there.
 */
using UnityEngine;
using System.IO;

public class ExportSplatmap : MonoBehaviour {

	public Texture2D splat;
	
	private void Awake ()
	{
		byte[] bytes = splat.EncodeToPNG();
		BinaryWriter writer = new BinaryWriter(File.Open("splatmap.png", FileMode.Create));
		writer.Write(bytes);
		writer.Close();
	}
}
