/*
 * Gives the body a single push at start in one of four directions chosen by MoveType, with codes
 * 9, 8 and 7 first turned into a random direction.
 */
using UnityEngine;

[System.Serializable]
public class Star_move : MonoBehaviour {
	
	public float MoveSpeed = 50;
	public int MoveType = 9;
	
	public void Start () {
		// Random.Range with ints excludes the max: 9 gives 1 to 5, where 5 adds no force; 8 gives
		// 1 or 2 (left or right); 7 gives 3 or 4 (down or up).
		if( MoveType == 9 )	MoveType = Random.Range(1, 6);
		else if( MoveType == 8 ){	MoveType = Random.Range(1, 3);// MoveType 8은 좌 우로만 움직임
		}else if( MoveType == 7 ){	MoveType = Random.Range(3, 5);
		}
		
		Trap_Movint(MoveType);
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	/// <summary>
	/// The argument is not read; the MoveType field decides the direction, and the force is added
	/// once in the default Force mode, so the body receives a single physics step's worth of push.
	/// </summary>
	public void Trap_Movint(object MoveNum ){
		if( MoveType == 1 ){	((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).AddForce(transform.right * MoveSpeed * -1);
		}else if( MoveType == 2 ){	((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).AddForce(transform.right * MoveSpeed);
		}else if( MoveType == 3 ){	((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).AddForce(transform.up * MoveSpeed * -1);
		}else if( MoveType == 4 ){	((Rigidbody)gameObject.GetComponent(typeof(Rigidbody))).AddForce(transform.up * MoveSpeed * 1);
		}
	}
}
