// Stand-in for the EasyFontTextMesh asset-store 3D text component: Text is the text it shows.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text;
}
