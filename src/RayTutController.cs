using UnityEngine;

public class RayTutController : MonoBehaviour {

	[SerializeField]
	private	Animator animatorRef;
	private enum EState
	{
		STATE_BORED = 0,
		STATE_LISTNING_MUSIC,
		STATE_LOOK_AROUND,
	};
	private EState _state;
    private int prevRandState = -1;

	// Use this for initialization
	void Start () 
	{
		//return if animator is null
		if (animatorRef == null) {
			Debug.Log ("Aniamtor is NULL");
			return;
		}
		//set random state
		RayState = GetRandState();
	}

	private EState RayState
	{
		get{ return _state; }
		set
		{
			_state = value;
			animatorRef.SetInteger("randIndex", (int)_state);
		}
	}

	/// <summary>
	/// Picks 0–2 (maximum excluded) and rerolls until it differs from the last pick, so the same
	/// idle never plays twice in a row.
	/// </summary>
	private EState GetRandState ()
	{
		int num = Random.Range(0, 3);
        //Ensure that the new num is not the previous one
        while (prevRandState == num)
        {
            num = Random.Range(0, 3);
        }
        prevRandState = num;
		Debug.Log("Idle: " + (EState)num);
		return (EState)num;
	}

    /// <summary>
    /// Switches to a new idle different from the current one.
    /// </summary>
    private void IdleOver()
    {
        RayState = GetRandState();
    }

}
