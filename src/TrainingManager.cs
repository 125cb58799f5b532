using UnityEngine;

/// <summary>
/// Singleton reached through GetInstance, valid only after Start has run.
/// </summary>
public class TrainingManager : MonoBehaviour {
	private static TrainingManager _instance;
	
	private const int TRAINING_STEP_1 = 1;		//8*12	left1 yellow
	private const int TRAINING_STEP_1_EXT = 2;	//hongbao
	private const int TRAINING_STEP_2 = 3;		//6*9	brown line
	private const int TRAINING_STEP_2_EXT = 4;	//bomb1
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static TrainingManager GetInstance()
	{
		return _instance;
	}
	
	//根据新手引导的thread进度，做出提示。
	public void ShowTrainingStep(int step)
	{
		// Steps 1 and 3 fall through with no action, and the two extension steps currently do
		// nothing.
		switch(step)
		{
		case TRAINING_STEP_1_EXT:
			break;
		case TRAINING_STEP_2_EXT:
			break;
		}
	}
}
