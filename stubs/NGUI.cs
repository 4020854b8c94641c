// Stand-ins for the NGUI widgets that the scripts set: a label's text, a slider's value, and a
// sprite's name and colour.
using UnityEngine;

public class UILabel : Component {
	public string text="";
}

public class UISlider : Component {
	public float sliderValue;
}

public class UISprite : Component {
	public string spriteName="";
	public Color color=Color.white;
}
