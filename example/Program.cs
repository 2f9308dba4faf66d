// The start program: plays the engine's part for one short session, through the scripts' own
// handlers, and prints the engine's log and what the screen shows at each step.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene("MainMenu");
Engine.Frame();
Show("First launch");

Engine.Find("MainMenuCamera").GetComponent<MainMenuScript>().Next_Button_OnClick();
Engine.Frame();
Show("Play");

LevelSelectionScript selection = Engine.Find("LS_UI").GetComponent<LevelSelectionScript>();
selection.LevelNumber_Selected(Engine.Find("1"));
selection.Select_Button_OnClick();
Engine.Run(1.5f);
Show("Level 1 selected: mission objective slides in");

Engine.Run(4f);
Show("Objective gone, clock running");

GamePlayScript game = Engine.Find("GamePlay").GetComponent<GamePlayScript>();
game.Pause_Button_OnClick();
Engine.Run(2f);
Show("Paused");
game.Resume_Button_OnClick();
Engine.Run(1f);
Show("Resumed");

// The player walks up to the officer, who fires; the first bullet's trigger meets the player.
GameObject player = Engine.Find("Player");
player.transform.position = new Vector3(0f, 0f, 45f);
GameObject bullet = null;
while (bullet == null)
{
	Engine.Frame();
	bullet = Engine.Find("PoliceBullet(Clone)");
}
bullet.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
Engine.Frame();
Show("Hit by a police bullet");

// The level's finishing point tells the game-over script that the mission is won.
player.transform.position = new Vector3(0f, 0f, -100f);
game.gameObject.SendMessage("MissionSuccessful", null);
Engine.Frame();
Show("Mission complete");

game.GetComponent<GameOverScript>().NextButton_OnClick();
Engine.Run(0.5f);
Show("Next: back on level selection");

static void Show(string step)
{
	Debug.Log($"== {step} [{Engine.loadedScene}] level {GameConstants.LevelNo}, unlocked {PlayerPrefs.GetInt("unlocklevel")}, balance {PlayerPrefs.GetInt("pricemoney")}");
	string locked = "";
	foreach (GameObject obj in Engine.Objects)
	{
		if (!obj.activeInHierarchy)
			continue;
		if (obj.name.EndsWith("UI") || obj.name.EndsWith("Dialog") || obj.name.EndsWith("Dialogue"))
			Debug.Log($"   shows {obj.name} at x {obj.transform.localPosition.x}");
		if (obj.GetComponent<Text>() is Text text && text.text != "")
			Debug.Log($"   {obj.name}: {text.text}");
		if (obj.name == "HealthBar")
			Debug.Log($"   health bar: {obj.GetComponent<Image>().fillAmount:0.000}");
		if (obj.name.StartsWith("Locked"))
			locked += " " + obj.name.Substring(6);
	}
	if (locked != "")
		Debug.Log("   locked levels:" + locked);
}
