using UnityEngine;
using System.IO;

public class ExportSplatmap : MonoBehaviour {

	public Texture2D splat;
	
	private void Awake ()
	{
		// The PNG is written to splatmap.png relative to the working directory, replacing any
		// existing file, once when the component wakes.
		BinaryWriter writer = new BinaryWriter(File.Open("splatmap.png", FileMode.Create));
		byte[] bytes = splat.EncodeToPNG();
		writer.Write(bytes);
		writer.Close();
	}
}
