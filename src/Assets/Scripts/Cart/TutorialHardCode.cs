/*
 * Shows each tutorial screen at most once, marks it in Save.tut and credits some achievements; for
 * ids 2 and 3 it sends the cart an artificial tap once the screen closes.
 */
using UnityEngine;

public class TutorialHardCode : MonoBehaviour {

	CartBehav cart;
	TutorialScreens tuts;
	Save save;
	bool tapOnClose;

	void Start() {
		cart = GameObject.Find("CartContainer").GetComponent<CartBehav>();
		tuts = GameObject.Find("TutorialScreens").GetComponent<TutorialScreens>();
		save = GameObject.Find("Save").GetComponent<Save>();
	}

	public void DisplayTutorial(int id, bool on, bool darken) {
		if (save.tut[id])
			return;
		save.tut[id] = true;
		if (id == 0)
			save.achievements[18].score = 1;
		if (id == 2)
			save.achievements[20].score = 1;
		if (id == 3)
			save.achievements[21].score = 1;
		// A later tutorial of another id clears a pending tap.
		tapOnClose = id == 2 || id == 3;

		TutorialScreens.menuState m = darken ? TutorialScreens.menuState.inGame : TutorialScreens.menuState.inGameNoDarken;
		if (id == 16)
			m = TutorialScreens.menuState.inStore;
		// Ids above 16 are shifted by 15, so id 17 shows text 32.
		tuts.DisplayText(on, id > 16 ? id + 15 : id, m);
	}

	void Update() {
		if (tapOnClose && !tuts.counter.on) {
			tapOnClose = false;
			cart.artificialTap = true;
		}
	}
}
