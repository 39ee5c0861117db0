/*
 * Keeps the game's StorageManager data in a single Google Play Games saved game and reconciles it
 * with the local copy. Load and Save both open the same slot with manual conflict resolution; the
 * shared isSaving flag tells OnSavedGameOpened whether to read or commit. A successful read flows
 * into StringToGameData, which merges local and cloud data and writes the result locally, or
 * pushes local data up when the cloud has none. isCloudDataLoaded stays false until that
 * reconciliation runs, and until then Save keeps to local storage and retries SignIn. A cloud icon
 * reflects each operation: colors[0] while busy, colors[1] on success, colors[2] on failure.
 */
using UnityEngine;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi;
using System.Linq;
using UnityEngine.UI;

public class GoogleCloudSaveScript : MonoBehaviour {

	[Header("Settings")]
	public bool useCloudSave = false;
	public string enableString = "Cloud Save Enabled";
	public string disableString = "Cloud Save Disabled";
	public Button enableAndDisableButton;
	public Text buttonText;

	
	
	/// <summary>
	/// Name of the only saved-game slot read and written.
	/// </summary>
	private const string SAVE_NAME = "SaveSlot0";

	[Header("Graphics")]
	public Image cloudImage1;
	public Image cloudImage2;


	/// <summary>
	/// Set just before each slot open, then read in OnSavedGameOpened to route to SaveGame or
	/// LoadGame.
	/// </summary>
	private bool isSaving;
	/// <summary>
	/// Becomes true only in StringToGameData; it stops auto sign-in retries and lets Save commit to
	/// the cloud.
	/// </summary>
	private bool isCloudDataLoaded = false;

	public OnOffCounter onOff;

	/// <summary>
	/// Needs at least three entries: index 0 for busy, 1 for success and 2 for failure.
	/// </summary>
	public Color[] colors;

	[Header("AutoSignIn")]
	public float autoSignInTimer;
	public bool autoSignInAfterSomeTimeOfGameplay;



	public static GoogleCloudSaveScript Instance { get; private set; }




	void Awake()
	{
		
		Instance = this;
	}



	// Update is called once per frame
	void Update () {

		UpdateAutoSignIn();
		UpdateIconVisuals();
	}

	public void UpdateIconVisuals()
	{
		onOff.Update();
		// At exactly zero the first image is hidden; otherwise both images keep their RGB and take
		// the counter's timerMutated value as alpha.
		if(onOff.timer == 0)
		{
			cloudImage1.gameObject.SetActive(false);
			return;
		}
		else
		{

			cloudImage1.gameObject.SetActive(true);

			cloudImage1.color = new Color(cloudImage1.color.r, cloudImage1.color.g, cloudImage1.color.b, onOff.timerMutated);

			cloudImage2.color = new Color(cloudImage2.color.r, cloudImage2.color.g, cloudImage2.color.b, onOff.timerMutated);
		}
	}

	public void UpdateAutoSignIn()
	{
		if (useCloudSave == false)
		{
			return;
		}


		if (isCloudDataLoaded == true)
		{
			return;
		}

		autoSignInTimer += Time.deltaTime;
		// While cloud save is on and no cloud data has been reconciled, SignIn is retried roughly
		// every 10 seconds of play.
		if (autoSignInTimer > 10f)
		{
			autoSignInTimer = 0;
			SignIn();
		}
		

	}

	public void ShowIcon()
	{
		Debug.Log("Cloud Save: Icon Shown");

		cloudImage1.color = colors[0];
		cloudImage2.color = colors[0];

		// Turning the counter on drives the fade in UpdateIconVisuals; HideIconWithOKResult turns
		// it off and sets the result color.
		onOff.On = true;

	}

	public void HideIconWithOKResult(bool okIndication)
	{
		Debug.Log("Cloud Save: Icon Hide with OK indication " + okIndication);

		onOff.On = false;

		if(okIndication == true)
		{
			cloudImage1.color = colors[1];
			cloudImage2.color = colors[1];
			
		}
		else
		{
			cloudImage1.color = colors[2];
			cloudImage2.color = colors[2];
		}

		
	}


	public void ToggleCloudSaveOnOff()
	{
		useCloudSave = !useCloudSave;
		RefreshCurrentCloudSaveOnOffness();

	}

	public void RefreshCurrentCloudSaveOnOffness()
	{
		// The flag is persisted as 0 or 1 before the button check, so it is stored even when no
		// button text is assigned.
		StorageManager.instance.SetINTDictValue("CloudSaveEnabled", useCloudSave == false ? 0 : 1);

		// Without button text the method ends here, and enabling does not trigger Load.
		if (buttonText == null)
		{
			return;
		}
		if (useCloudSave == true)
		{
			buttonText.text = enableString;
			buttonText.color = Color.green;
			// Enabling starts a load; without authentication this only shows the failure color.
			Load();
		}
		else
		{
			buttonText.text = disableString;
			buttonText.color = Color.red;
		}
	}

	void Start()
	{
		// Any nonzero stored value counts as enabled. The refresh below then writes it back and,
		// when enabled, starts a Load.
		useCloudSave = StorageManager.instance.GetINTDictValue("CloudSaveEnabled") == 0 ? false : true;

		RefreshCurrentCloudSaveOnOffness();
	}
	public void SignIn()
	{
		if (useCloudSave == false)
		{
			return;
		}

		ShowIcon();


		// The key is created with value 1 only on the first run; StringToGameData later sets it to
		// 0.
		if(PlayerPrefs.HasKey("IsFirstTime") == false)
		{
			PlayerPrefs.SetInt("IsFirstTime", 1);
		}


		Debug.Log("Sign in to obtain cloud save");
		// authenticate user:  
		Social.localUser.Authenticate((bool success) => {

			// Load runs whether authentication succeeded or not, and checks
			// Social.localUser.authenticated itself to choose between the cloud path and the
			// failure icon.
			Load();

		});
		Debug.Log("Cloud save authentication complete");
	}

	
	private string GameDataToString()
	{
		return StorageManager.instance.ToString();
	}

	
	/// <summary>
	/// Reconciles cloud and local save strings. Both must parse and both must contain an
	/// "ElapsedTime" int entry before StorageManager.Merge combines their int and string arrays; a
	/// missing entry or an unparseable local string ends with the failure icon. When only the cloud
	/// string fails to parse, local data is sent up. Otherwise the merged arrays replace
	/// StorageManager's data, which is then saved locally.
	/// </summary>
	private void StringToGameData(string cloudData, string localData)
	{
		Debug.Log("Cloud Save - RAW DATA FROM CLOUD: " + cloudData);
		Debug.Log("Cloud Save - RAW DATA LOCAL: " + localData);

		// Payloads under ten characters, such as the "0" that OnSavedGameDataRead substitutes for
		// an empty read, mark the cloud as loaded so that a later Save is allowed to commit.
		if (cloudData.Length < 10)
		{
			Debug.Log("Cloud Save is empty. Interrupting");
			isCloudDataLoaded = true;
		}

		int cloudElapsedTime = 0;
		int localElapsedTime = 0;


		// Empty until Merge fills them; an empty merge result leaves StorageManager's existing
		// arrays untouched below.
		StorageManager.XmlStringIntDictionary[] xmlStringIntDictionary = new StorageManager.XmlStringIntDictionary[0];
		StorageManager.XmlStringStringDictionary[] xmlStringStringDictionary = new StorageManager.XmlStringStringDictionary[0];

		StorageManager.DataContainer localContainer =  StorageManager.ConvertJsonStringToDataContainer(localData);
		StorageManager.DataContainer cloudContainer =  StorageManager.ConvertJsonStringToDataContainer(cloudData);

		if(localContainer != null && cloudContainer != null)
		{
			var localElapsedEntry = localContainer.saveStringIntDictionary.FirstOrDefault(x => x.key == "ElapsedTime");
			var cloudElapsedEntry = cloudContainer.saveStringIntDictionary.FirstOrDefault(x => x.key == "ElapsedTime");

			if(localElapsedEntry != null && cloudElapsedEntry != null)
			{
				xmlStringIntDictionary = StorageManager.instance.Merge(localContainer.saveStringIntDictionary, cloudContainer.saveStringIntDictionary);
				xmlStringStringDictionary = StorageManager.instance.Merge(localContainer.saveStringStringDictionary, cloudContainer.saveStringStringDictionary);

				localElapsedTime = localElapsedEntry.value;
				cloudElapsedTime = cloudElapsedEntry.value;

				Debug.Log("cloud time is " + cloudElapsedTime);
				Debug.Log("local time is " + localElapsedTime);
			}
			else
			{
				if(localElapsedEntry == null)
				{
					Debug.Log("Cloud Save - local entry is null");
				}
				if(cloudElapsedEntry == null)
				{
					Debug.Log("Cloud Save - cloud entry is null");
				}

				HideIconWithOKResult(false);
				return;
			}
			
		}
		else if (localContainer == null)
		{
			Debug.LogError("Cloud Save - Conversion to json didn't work out");

			HideIconWithOKResult(false);
			return;
		}

		
		if (PlayerPrefs.GetInt("IsFirstTime") == 1)
		{

			Debug.Log("Cloud Save - The game is running for the first time");

			PlayerPrefs.SetInt("IsFirstTime", 0);
		}

		if (cloudContainer == null && localContainer != null)
		{
			Debug.Log("Cloud Save - No cloud data yet");
			Debug.Log("Cloud Save - Local data is more up to date! Sending it to the cloud");

			// Must be set before Save, or Save would see unloaded cloud data and go back through
			// SignIn and local storage instead of committing.
			isCloudDataLoaded = true;
			Save();
			return;
		}
		else
		{

			

			if (PlayerPrefs.GetInt("IsFirstTime") == 1)
			{

				Debug.Log("Cloud Save - The game is running for the first time");
				PlayerPrefs.SetInt("IsFirstTime", 0);
			}
			

				Debug.Log("Cloud Save. Loading Data from Cloud...");

				// PreLoad runs before the merged arrays are assigned. FillMissing then completes
				// the container, and Save writes the reconciled data locally.
				StorageManager.instance.PreLoad();

				
				if(xmlStringIntDictionary.Length > 0)
				{
					StorageManager.instance.dataCointainer.saveStringIntDictionary = xmlStringIntDictionary;
				}
				else
				{
					Debug.Log("Cloud Save: It didn't merge int - BAD");
				}
			if (xmlStringStringDictionary.Length > 0 )
				{
					StorageManager.instance.dataCointainer.saveStringStringDictionary = xmlStringStringDictionary;
				}
			else
				{
					Debug.Log("Cloud Save: It didn't merge string - BAD");
				}
				
				StorageManager.instance.FillMissing();

				Debug.Log("Cloud Save. Data loading Successfull");

				StorageManager.instance.Save();
				Debug.Log("Cloud Save. Saved aquired data to local");

		}

		isCloudDataLoaded = true;

		HideIconWithOKResult(true);
	}

	private void StringToGameData(string localData)
	{
		StorageManager.instance.DataContainerFromJsonString(localData);
	}

	public void Load()
	{
		if(useCloudSave == false)
		{
			Debug.Log("Not using Cloud Save: loading locally");
			StorageManager.instance.Load();
			return;
		}

		ShowIcon();

		// The true argument asks the platform to prefetch both versions' bytes so ResolveConflict
		// can compare them.
		if (Social.localUser.authenticated)
		{
			Debug.Log("Cloud Save did authenticated correctly! Loading save from the cloud");
			isSaving = false;
			((PlayGamesPlatform)Social.Active).SavedGame.OpenWithManualConflictResolution(SAVE_NAME, DataSource.ReadCacheOrNetwork,
								true, ResolveConflict, OnSavedGameOpened);

		}
		else
		{
			Debug.Log("Cloud Save did not authenticate correctly, local save should be loaded so - no biggie...");
			HideIconWithOKResult(false);
		}

	}

	private void LoadLocal()
	{
		Debug.Log("Cloud Save loading local");
		StorageManager.instance.Load();

		Debug.Log("Cloud Save loading local - done");
	}

	public void Save()
	{

		
		ShowIcon();



		// SignIn only starts authentication through a callback. isCloudDataLoaded is set later, in
		// StringToGameData, so the check further down can still route this save to local storage.
		if (isCloudDataLoaded == false)
		{
			SignIn();
		}



		if (useCloudSave == false)
		{
			Debug.Log("cloud save is not loaded - therefore saving locally");

			HideIconWithOKResult(false);
			StorageManager.instance.Save();
			return;
		}

		

		if(isCloudDataLoaded == false)
		{
			Debug.Log("Cloud Save - can't save, cloud data is not loaded");
			HideIconWithOKResult(false);
			SaveLocal();
			return;
		}


		if (Social.localUser.authenticated)
		{
			Debug.Log("Cloud Save - begin to send commit to the cloud");
			isSaving = true;
			((PlayGamesPlatform)Social.Active).SavedGame.OpenWithManualConflictResolution(SAVE_NAME, DataSource.ReadCacheOrNetwork,
								true, ResolveConflict, OnSavedGameOpened);
			Debug.Log("Cloud Save - finished sending commit to the cloud");
		}
		else
		{
			Debug.Log("Cloud Save - can't authenticate, saving locally");
			SaveLocal();
			HideIconWithOKResult(false);
		}
	}


	private void SaveLocal()
	{
		Debug.Log("Cloud Save - saving locally");

		StorageManager.instance.Save();

	}
	/// <summary>
	/// Picks which version of the slot to keep. A null side loses to the other, and a string under
	/// ten characters loses to the longer one. Otherwise the version with the larger "ElapsedTime"
	/// wins: original 3600 against unmerged 4200 chooses unmerged. Equal times, missing entries or
	/// unparseable data all fall through to choosing original.
	/// </summary>
	void ResolveConflict(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData)
	{
		if (originalData == null)
		{

			resolver.ChooseMetadata(unmerged);
		}
		else if (unmergedData == null)
		{
			// No unmerged data, no merge needed  
			resolver.ChooseMetadata(original);
		}
		else
		{

			// Opposing changes, conflict resolution 
			// needed. Let's implement the simplest  
			// "newer data wins" strategy.  

			string originalCloudData = Encoding.ASCII.GetString(originalData);
			string unmergedLocalData = Encoding.ASCII.GetString(unmergedData);


			Debug.Log("cloud Save Resolution, original string: " + originalCloudData);
			Debug.Log("cloud Save Resolution, unmerged string: " + unmergedLocalData);


			if (originalCloudData.Length < 10)
			{
				Debug.Log("Cloud Save - resolution: since original is suspiciously short, choosing unmerged");
				resolver.ChooseMetadata(unmerged);
				return;
			}

			if (unmergedLocalData.Length < 10)
			{
				Debug.Log("Cloud Save - resolution: since unmerged is suspiciously short, choosing original");
				resolver.ChooseMetadata(original);
				return;
			}




			StorageManager.DataContainer originalContainer = StorageManager.ConvertJsonStringToDataContainer(originalCloudData);
			StorageManager.DataContainer unmergedContainer = StorageManager.ConvertJsonStringToDataContainer(unmergedLocalData);

			if (originalContainer != null && unmergedContainer != null)
			{
				var originalElapsedEntry = originalContainer.saveStringIntDictionary.FirstOrDefault(x => x.key == "ElapsedTime");
				var unmergedElapsedEntry = unmergedContainer.saveStringIntDictionary.FirstOrDefault(x => x.key == "ElapsedTime");


				if (originalElapsedEntry != null && unmergedElapsedEntry != null)
				{
					int originalSeconds = originalElapsedEntry.value;
					int unmergedSeconds = unmergedElapsedEntry.value;

					Debug.Log("Cloud Save : original time: " + originalSeconds + " unmerged time: " + unmergedSeconds);

					if (originalSeconds > unmergedSeconds)
					{
						Debug.Log("Cloud Save Resolution: Choosing Original Metadata");
						resolver.ChooseMetadata(original);
						return;
					}
					else if (unmergedSeconds > originalSeconds)
					{
						Debug.Log("Cloud Save Resolution: Choosing Unmerged Metadata");
						resolver.ChooseMetadata(unmerged);
						return;
					}
				}
				else
				{
					if (originalElapsedEntry == null)
					{
						Debug.Log("Cloud Save - original entry is null");
					}
					if (unmergedElapsedEntry == null)
					{
						Debug.Log("Cloud Save - unmerged entry is null");
					}
				}

			}
			else
			{

				Debug.Log("Cloud Save - Conversion to json didn't work out");

			}





			Debug.Log("Cloud Save: Something derpy happened when resolving save conflict - choosing original");

			resolver.ChooseMetadata(original);



		}
	}
	/// <summary>
	/// Failure falls back to local load or local save, following the same isSaving flag.
	/// </summary>
	private void OnSavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		// handle reading or writing of saved game: 

		if (status == SavedGameRequestStatus.Success)
		{
			if (isSaving == false)
			{
				LoadGame(game);
			}
			else
			{
				SaveGame(game);

			}


		}
		else
		{

			if(isSaving == false)
			{
				LoadLocal();
			}
			else
			{
				SaveLocal();
			}
			HideIconWithOKResult(false);
		}
	}

	/// <summary>
	/// Reading continues asynchronously in OnSavedGameDataRead.
	/// </summary>
	private void LoadGame(ISavedGameMetadata game)
	{
		((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, OnSavedGameDataRead);

	}

	private void SaveGame(ISavedGameMetadata game)
	{


		Debug.Log("performing Cloud Save and also saving locally");
		// The string is taken before the local save and committed as ASCII, matching the ASCII
		// decoding used when reading and resolving.
		string savedData = GameDataToString();

		// Save locally!


		StorageManager.instance.Save();




		byte[] bytes = Encoding.ASCII.GetBytes(savedData);
		SavedGameMetadataUpdate updatedMetadata;
		var builder = new SavedGameMetadataUpdate.Builder();
		// Built without any changes, so the commit updates only the data bytes.
		updatedMetadata = builder.Build();
		((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, bytes, OnSavedGameDataWritten);
	}
	private void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] savedData)
	{
		if (status == SavedGameRequestStatus.Success)
		{
			string data;
			if (savedData.Length == 0)
			{
				// An empty cloud payload becomes "0", which StringToGameData treats as an empty
				// cloud save because it is under ten characters.
				data = "0"; 
			}
			else
			{
				data = Encoding.ASCII.GetString(savedData);
			}
		
			Debug.Log("Cloud Save - comparing Local Save with Cloud Save");
			string localData = StorageManager.instance.ToString();
			StringToGameData(data, localData);

		}
		else
		{
			HideIconWithOKResult(false);
		}

	}



	private void OnSavedGameDataWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		Debug.Log("Cloud Save: " + status.ToString() + "game: " + game.ToString());
		if (status == SavedGameRequestStatus.Success)
		{

			HideIconWithOKResult(true);
		}
		else
		{
				HideIconWithOKResult(false);
		}
	}
}
