// Stand-in for NGUI's label: it only holds its text.
public class UILabel : UnityEngine.MonoBehaviour
{
	public string text = "";
}
