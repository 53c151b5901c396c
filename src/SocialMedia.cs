/*
 * Opens share pages in the browser. TwitterPost builds a tweet intent link with the text and
 * language. FacebookPost builds a feed dialog link with the app id, store link, name, caption,
 * description, picture and redirect parameters.
 */
using UnityEngine;

public class SocialMedia : MonoBehaviour {
	const string TwitterAddress = "http://twitter.com/intent/tweet";
	const string TweetLanguage = "en";
	
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	private const string PICTUREPARAMETER = "http://images.example/sc.png";
	private const string REDIRECTPARAMETER = "http://www.facebook.com/";
	
	
	public void TwitterPost(string textToDisplay) {
		// The values are URL-escaped so that spaces, ampersands or question marks in the text
		// don't break the query string.
		Application.OpenURL(TwitterAddress +
		                    "?text=" + WWW.EscapeURL(textToDisplay) +
		                    "&lang=" + WWW.EscapeURL(TweetLanguage));
	}
		
	public void FacebookPost(string nameParameter, string captionParameter, string descriptionParameter) {
		// The app id is appended without escaping, unlike every other value.
		Application.OpenURL(FACEBOOK_URL + 
		                    "?app_id=" + FACEBOOK_APP_ID +
		                    "&link=" + WWW.EscapeURL(GameManager.StoreLink) +
		                    "&name=" + WWW.EscapeURL(nameParameter) +
		                    "&caption=" + WWW.EscapeURL(captionParameter) +
		                    "&description=" + WWW.EscapeURL(descriptionParameter) +
		                    "&picture=" + WWW.EscapeURL(PICTUREPARAMETER) +
		                    "&redirect_uri=" + WWW.EscapeURL(REDIRECTPARAMETER));
	}
}
