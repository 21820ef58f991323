/*
 * Counts points for this object's trigger collisions with tagged particle objects, adding 10 per
 * hit, showing the running total in a UI text and destroying each particle it scores. Each frame
 * it reads the "finish" PlayerPrefs key. Once that key is 1, it saves the count under "Score" and
 * writes it to the score text. Start resets the display and count before any collision is scored.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireBallCoin : MonoBehaviour
{
	public Text ScoreText;
	public Text points;

	private int pointnumber;

	/// <summary>
	/// Cleared on the first scoring hit. Until then, a hit sets the count to 10 instead of adding
	/// to it.
	/// </summary>
	private bool firsttime = true;

	// Use this for initialization
	void Start ()
	{
		// Resets both the shown text and the count, so each scene starts at zero.
		points.text = "0";
		pointnumber = 0;

		ScoreText = ScoreText.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Polled every frame. While "finish" stays 1, the score is saved and rewritten each frame;
		// 30 points gives the text Score30, with no space.
		int finish = PlayerPrefs.GetInt( "finish" );

		if (finish == 1)
		{
			PlayerPrefs.SetInt( "Score", pointnumber );
			ScoreText.text = "Score" + pointnumber;
		}

	}

	void OnTriggerEnter(Collider col)
	{
		// Every tag branch below scores the same way: the first hit sets 10 and later hits add 10,
		// so three hits show 30. Any other tag is ignored.
		if (col.gameObject.tag == "Particles1") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			// Destroying the particle keeps it from being scored again on a later trigger.
			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle2") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle3") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle4") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle5") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle6") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle7") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle8") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle9") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		} 
		else if (col.gameObject.tag == "Particle10") 
		{
			if (firsttime) 
			{
				pointnumber = 10;
				firsttime = false;
			}
			else
				pointnumber += 10;

			points.text = pointnumber.ToString ();

			Destroy (col.gameObject);
		}
	}
}
