/*
 * An enemy that turns flat toward the player within shootableDistance, loops the idle clip and
 * sets GunShoot to fire; out of range, firing stops. At health 1 or below it gets a Rigidbody, a
 * backward push and removal after one second.
 */
using UnityEngine;

public class SoldierAI : MonoBehaviour {

	public AnimationClip idle;
	public AnimationClip getHit;

	public GameObject _player;
	public float shootableDistance = 10.0f;
	public Animation animation;
	public GunShoot gunShoot;
    public float health = 100.0f;
    bool isAlive = true;
    
	// Use this for initialization
	void Start () {
		if(!_player){
			_player = GameObject.FindGameObjectWithTag ("Player");
		}
		if(!animation){
			animation = GetComponent<Animation>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (_player) {
			if (Vector3.Distance(_player.transform.position,transform.position) < shootableDistance) {
				Debug.Log ("Here");
				// Look at the player
				Vector3 dir = _player.transform.position - transform.position;
				// With y set to zero, the soldier only turns around the vertical axis and stays
				// upright toward a higher or lower player.
				dir.y = 0;
				Quaternion rotation = Quaternion.LookRotation (dir);
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 10.0f);

				animation.clip = idle;
				animation.wrapMode = WrapMode.Loop;
				animation.Play ();

				gunShoot.doFire = true;

			} else {
				gunShoot.doFire = false;
			}
		}
	}

    void ApplyDamage(float damage){
        health -= damage;

        animation.clip = getHit;
        animation.wrapMode = WrapMode.Once;
        animation.Play();

        Debug.Log("Some one hit me");
        // isAlive lets the death branch run only once, even if more hits land during the one
        // second before Destroy.
        if(health <= 1 && isAlive){
			isAlive = false;
            gameObject.AddComponent<Rigidbody>();
            Vector3 ForceToBack = new Vector3(0, 0, -200f);
            rigidbody.AddRelativeForce(ForceToBack);
            Destroy(gameObject,1);
        }
    }
}
