using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class SlideShow : MonoBehaviour {
	private int currentSlide;
	public Texture2D[] slides = new Texture2D[1];
	public float changeTime = 10;
	private float timeSinceLast = 0f;

	// Use this for initialization
	void Start () {
		//displays first image
		guiTexture.texture = slides[currentSlide];
		//gets rid of borders
		guiTexture.pixelInset = new Rect(-(slides[currentSlide].width/2), -(slides[currentSlide].height/2), slides[currentSlide].width, slides[currentSlide].height);
		//switches image number
		currentSlide += 1;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Start already showed slide 0 and moved to 1, so each change here shows the next slide
		// once per changeTime seconds.
		if(timeSinceLast > changeTime && currentSlide < slides.Length)
		{
			// displays image
			guiTexture.texture = slides[currentSlide];
			//resets images borders
			guiTexture.pixelInset = new Rect(-(slides[currentSlide].width/2), -(slides[currentSlide].height/2), slides[currentSlide].width, slides[currentSlide].height);
			//resets clock
			timeSinceLast = 0;
			//switches image number
			currentSlide += 1;
		}
		
		//restarts show if we have reached the end of the slides
		if (currentSlide == slides.Length)
		{
			// Wrapping after the increment keeps the index below slides.Length when next read;
			// with one slide, slide 0 is shown again each cycle.
			currentSlide = 0;
		}
		
		//updates time
		timeSinceLast += Time.deltaTime;
	
	
	
	}
}
