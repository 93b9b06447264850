/*
 * Keeps the game settings that survive scene changes. In build index 0 the object is kept alive
 * across loads, reads its values from PlayerPrefs and, on the first launch, fills in defaults.
 * Save writes those values back. While in scene 0, Update copies the language from the main
 * camera's MenuScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlScript : MonoBehaviour {

	public int check; 
	public int percent;
	public int shaderi;
	public int count;
	public float music;
	public float sound;
	public bool campaign;
	public int speed;
	public int tutor;
	public int lang;
	public int shadecheck;
	public bool shader;



	// Use this for initialization
	void Start () {
		// An instance whose check is already 1 is destroyed, but Destroy only takes effect at the
		// end of the frame, so the rest of Start still runs.
		if(check == 1)
		{
			Destroy(gameObject);
		}
		
		if(SceneManager.GetActiveScene().buildIndex == 0)
		{
			check = 1;
			Load();
			count++;
			// count is 0 when no Count key was saved, so the first launch ends up at 1 and gets
			// the defaults.
			if(count==1)
			{
				shaderi=1;
				percent=100;
				music=50;
				sound=50;
			}
			

		}
		
		
		// A missing key reads as 0, so zero falls back to these defaults.
		if(percent==0)
		{
			percent=100;
		}
		if(speed==0)
		{
			speed=10;
		}
		
	}
	
	void Load()
	{
		percent = PlayerPrefs.GetInt("Percent");
		count = PlayerPrefs.GetInt("Count");
		shaderi = PlayerPrefs.GetInt("Shader");
		sound = PlayerPrefs.GetFloat("Sound");
		music = PlayerPrefs.GetFloat("Music");
		speed = PlayerPrefs.GetInt("Speed");

	}
	
	public void Save()
	{
		PlayerPrefs.SetInt("Percent", percent);
		PlayerPrefs.SetInt("Count", count);
		PlayerPrefs.SetInt("Shader", shaderi);
		PlayerPrefs.SetFloat("Sound", sound);
		PlayerPrefs.SetFloat("Music", music);
		PlayerPrefs.SetInt("Speed", speed);
	}
	
	void Update () {
		if(check > 1)
		{
			Destroy(gameObject);
		}
		
		if(SceneManager.GetActiveScene().buildIndex == 0)
		{
			lang = Camera.main.GetComponent<MenuScript>().lang;
		}
		
	}
	
	void Awake()
	{
		if(SceneManager.GetActiveScene().buildIndex == 0)
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
