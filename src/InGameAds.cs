using UnityEngine;
using UnityEngine.UI;

public class InGameAds : MonoBehaviour {

	[System.Serializable]
	public class GameAd {
		public string title;
		public string description;
		public Sprite image;
		public string androidLink;
		public string iOSLink;
		public string standAloneLink;
		public bool exclude;
	}

	private const string adPrefix = "AD_";

	private static InGameAds _instance;
	public static InGameAds Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType<InGameAds>();
			}
			return _instance;
		}
	}

	public Canvas adsCanvas;
	public Text title;
	public Text descriptiveText;
	public Image promoImage;

	public GameAd[] ads;
	private GameAd currentAd;

	void Awake() {
		_instance = this;
	}

	public void ShowAd() {
		if(UpdateAd()) {
			adsCanvas.gameObject.SetActive(true);
		}
	}

	private bool UpdateAd() {
		bool hasValidAd = false;
		for(int i = 0, count = ads.Length; i < count; i++) {
			if(!ads[i].exclude && !PlayerPrefs.HasKey(adPrefix + ads[i].title)) {
				hasValidAd = true;
				break;
			}
		}
		if(!hasValidAd) return false;

		currentAd = ads[Random.Range(0, ads.Length)];
		while(currentAd.exclude || PlayerPrefs.HasKey(adPrefix + currentAd.title)) {
			currentAd = ads[Random.Range(0, ads.Length)];
		}
		promoImage.GetComponent<Image>().sprite = currentAd.image;
		title.text = currentAd.title;
		descriptiveText.text = currentAd.description;

		return true;
	}

	public void Dismiss() {
		
		this.adsCanvas.gameObject.SetActive(false);
	}

	public void OpenLink() {
		PlayerPrefs.SetInt(adPrefix + currentAd.title, 1);
		#if UNITY_ANDROID
		string link = currentAd.androidLink;
		#elif UNITY_IOS
		string link = currentAd.iOSLink;
		#else
		string link = currentAd.standAloneLink;
		#endif
		Dismiss();
		Application.OpenURL(link);
	}
}
