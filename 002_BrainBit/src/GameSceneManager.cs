/*
 * Manages asynchronous scene changes with a loading panel, and quits the game on Escape once the
 * guide is finished. LoadAsyncScene shows the panel, resets the progress cap to 50 and starts the
 * DoLoadAsynceScene coroutine. That coroutine fakes a percentage while Unity loads the scene,
 * activates it, notifies the system and game-state managers, and then hands over to
 * FinishChangeScene, which hides and deletes the panel. The panel field and the progress cap are
 * shared state between these steps and SetTargetProcess.
 */
using UnityEngine;
using System.Collections;

//Scene mode 
public class GameSceneManager : SystemBase
{
	/// <summary>
	/// Zero until the first completed load; it selects PreloadingRes on the first load and
	/// PreloadingResAgain on later ones.
	/// </summary>
	int Loadcount = 0;
	CJLoadingPanel mLoadingPanel;
	float mProcess = 0;
	/// <summary>
	/// Upper bound for the final stage of the loading bar; the coroutine cannot reach 100 until
	/// this is raised to 100.
	/// </summary>
	int mTargetProcess=50;
	public GameSceneManager()
	{
	}
	private static object mLock=new object();
	private static GameSceneManager mInstance=null;
	public static GameSceneManager Instance
	{
		get
		{
			// The lock keeps two threads from each creating an instance on first access.
			lock(mLock)
			{
				if(mInstance==null)
				{
					mInstance=new GameSceneManager();
				} 
				return mInstance;
			}
		}
	}
	
	protected override void OnSystemUpdate(float deltaTime)
	{
		base.OnSystemUpdate(deltaTime);
		// Escape quits only after RCGuideManager reports the guide as finished, so it is ignored
		// during the guide.
		if(Input.GetKeyDown(KeyCode.Escape)&&RCGuideManager.Instance.IsFinishGuide())  
		{
			SystemCaller.Instance.QuitGame();
		}
	}
	/// <summary>
	/// Sets the target process.
	/// </summary>
	/// <param name="targetVal">Target value.</param>
	public void SetTargetProcess(int targetVal)
	{
		mTargetProcess = targetVal;
	}

	/// <summary>
	/// Loads the scene.异步调用需要关闭LoadingPanel 在LoadingPanel的OnLoadlevel()
	/// </summary>
	/// <param name="paramTable">param string SCENE_NAME</param>
	public void LoadAsyncScene(ParamTable pt)
	{
		mLoadingPanel = UIManager.Instance.CreateAndGetUIPage<CJLoadingPanel>();
		if(null != mLoadingPanel)
		{
			mLoadingPanel.Show();
		}
		// Each new load starts with the cap back at 50, whatever an earlier SetTargetProcess call
		// set.
		mTargetProcess = 50;
		GameInterface.Instance.DoCoroutine(DoLoadAsynceScene, pt);
	}

	public IEnumerator DoLoadAsynceScene(ParamTable pt)
	{
		yield return new WaitForEndOfFrame ();
		// Collection runs between two end-of-frame waits, before the new scene starts loading.
		System.GC.Collect ();
		yield return new WaitForEndOfFrame ();
		string targetScene=pt.GetString("SCENE_NAME");
		// If the panel could not be created, nothing is loaded and FinishChangeScene is never
		// called from here.
		if(null != mLoadingPanel)
		{
			GameInterface.Instance.OnLevelGoingUnload();
			AsyncOperation asyn = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(targetScene);
			// Holding activation back lets the bar animate. Unity keeps progress at 0.9 until
			// activation is allowed, which is why the loop below stops at 0.9.
			asyn.allowSceneActivation = false;

			yield return new WaitForEndOfFrame ();

			int displayShow = 0;
			// Fills the bar from 1 to 10 over ten frames, regardless of the real load progress.
			while(displayShow < 10)
			{
				displayShow=Mathf.Clamp(++displayShow, 0, 10);
				mLoadingPanel.SetLoadingPercentage(displayShow);
				yield return new WaitForEndOfFrame();
			}
			
			while(asyn.progress < 0.9f)
			{
				mProcess = asyn.progress;
				// Adds one percent per frame while Unity loads, capped at 100; the displayed value
				// does not follow asyn.progress.
				displayShow=Mathf.Clamp(++displayShow, 0, 100);
				mLoadingPanel.SetLoadingPercentage(displayShow);
				yield return new WaitForEndOfFrame();
			}

			asyn.allowSceneActivation = true;
			yield return new WaitForEndOfFrame ();
			SystemManager.Instance.OnLevelWasLoaded(UnityEngine.SceneManagement.SceneManager.sceneCount);
			yield return new WaitForEndOfFrame ();
			if(Loadcount == 0){
				Loadcount = 1;
				GameStateManager.Instance.PreloadingRes();
			}
			else{
				GameStateManager.Instance.PreloadingResAgain();
			}
			while(displayShow < 100)
			{
				// With the default cap of 50, a bar at 37 rises to 50 and stays there. The loop
				// only ends after SetTargetProcess(100) is called, and then it climbs one per
				// frame to 100.
				displayShow=Mathf.Clamp(++displayShow, 0, mTargetProcess);
				mLoadingPanel.SetLoadingPercentage(displayShow);
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForEndOfFrame();
			GameStateManager.Instance.FinishLoadingScene();
			yield return new WaitForEndOfFrame();
			FinishChangeScene();
		}
	}

	
	/// <summary>
	/// Finishs the change scene. ，隐藏LoadingPanel
	/// </summary>
	public void FinishChangeScene()
	{
		if(null != mLoadingPanel)
		{
			mLoadingPanel.Hide();
			UIManager.Instance.DeleteUI(mLoadingPanel);
			mLoadingPanel = null;
		}
	}
	
	/// <summary>
	/// Gets the name of the current scene.
	/// </summary>
	/// <returns>The current scene name.</returns>
	public string GetCurrentSceneName()
	{
		string tempName= Application.loadedLevelName;
		return tempName;
	}
}
