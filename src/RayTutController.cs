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
    private int prevRandDamage = -1;

	// Use this for initialization
	void Start () 
	{
		//return if animator is null
		if (animatorRef == null) {
			Debug.Log ("Aniamtor is NULL");
			return;
		}
		//set random state
		RayState = SetRandState();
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
	private EState SetRandState ()
	{
		int num = Random.Range(0, 3);
        //Ensure that the new num is not the previous one
        while (prevRandDamage == num)
        {
            num = Random.Range(0, 3);
        }
        prevRandDamage = num;
		Debug.Log("Idle: " + (EState)num);
		return (EState)num;
	}

    /// <summary>
    /// Switches to a new idle different from the current one.
    /// </summary>
    private void IdleOver()
    {
        RayState = SetRandState();
    }

}
