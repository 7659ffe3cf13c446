/*
 * The player moves left and right with input, fires while Jump is held, and changes weapon by
 * button or by touching a WeaponIten trigger. ArmaEmUso, from 0 to 4, indexes armas, Bullets,
 * WeaponShotTime and Target, and picks the shooting animation. A picked-up weapon lasts weaponT
 * seconds before going back to 0, and an optional five-second invulnerability runs from Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerController : MonoBehaviour 
{
	public int life;
	public int ArmaEmUso;
	//Weapons
	public Text WeaponTimer;
	public float weaponT;
	public float weaponTdeUso;
	public bool weaponactive;
	public float PlayerSpeed;
	public GameObject armaEquipada;
	public GameObject[] armas;
	public GameObject[] Bullets;
	public float[] WeaponShotTime;
	public GameObject Muzlle;
	public bool podeatirar;
	public Transform[] Target;
	public Transform upbody;
	public GameObject capsule;
	private Animation anim;
	public Vector3 vel;
	public bool ivencivel;
	public IEnumerator Start () 
	{
		anim=gameObject.GetComponent<Animation>();
		// armas must hold an entry for the starting ArmaEmUso; the spawned model is kept so
		// ChangeWeapon can destroy and replace it.
		armaEquipada=Instantiate(armas[ArmaEmUso],transform.position,transform.rotation);
		Time.timeScale=1;
		WeaponTimer=GameObject.Find("WeaponTimer").GetComponent<Text>();
		// Only Target[0] is looked up here; the other slots must already be filled before Shoot
		// uses them.
		Target[0]=transform.Find("Targets/TargetPistol");
		podeatirar=true;
		if(ivencivel==true)
		{
			// While ivencivel is set, collisions between layer 11 and layers 9 and 10 are ignored
			// for five seconds and then restored.
			Physics.IgnoreLayerCollision(11,9);
			Physics.IgnoreLayerCollision(11,10);
			yield return new WaitForSeconds (5);
			Physics.IgnoreLayerCollision(11,9,false);
			Physics.IgnoreLayerCollision(11,10,false);
			ivencivel=false;
		}
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// Destroy takes effect after this frame, so the rest of Update still runs once.
		if(life<=0)Destroy(this.gameObject);
		float h = 0f;
		if (CrossPlatformInputManager.GetButton("Left")) { h = -1; }
		if (CrossPlatformInputManager.GetButton("Right")) { h = 1; }
		
		vel=GetComponent<Rigidbody>().velocity;
		// Velocity is replaced, not added to: h is -1, 0 or 1 (Right wins when both are held),
		// multiplied by PlayerSpeed along the local right axis; vel keeps the velocity from before
		// this change.
		GetComponent<Rigidbody>().velocity=transform.right*h*PlayerSpeed;
		//---*---Weapon*---*-//
		if(weaponactive==true)
		{
			WeaponTimer.enabled=true;
			WeaponTimer.text=weaponT.ToString("0");
			weaponT-=Time.deltaTime;
		}
		// When the timer runs out, the player goes back to weapon 0; for example, weaponT of 0.01
		// minus a 0.02 s frame gives -0.01, which sets weaponT and ArmaEmUso to 0.
		if(weaponT<0)
		{
			weaponT=0;
			ArmaEmUso=0;
			weaponactive=false;
		}
		if(ArmaEmUso==0)
		{
			weaponT=0;
		}
		if(weaponactive==false)WeaponTimer.enabled=false;
		//animations
		if(ArmaEmUso==0)
		{
			anim.Play("OnePShotAnim_001");
			anim["OnePShotAnim_001"].speed=3;
		}
		if(ArmaEmUso==1)
		{
			anim.Play("SniperShotAnim_001");
			anim["SniperShotAnim_001"].speed=3;
		}
		if(ArmaEmUso==2)
		{
			anim.Play("MiniGunShotAnim_001");
			anim["MiniGunShotAnim_001"].speed=3;
		}
		if(ArmaEmUso==3)
		{
			anim.Play("BazookaShotAnim_001");
			anim["BazookaShotAnim_001"].speed=3;
		}
		if(ArmaEmUso==4)
		{
			anim.Play("TwoPShotAnim_001");
			anim["TwoPShotAnim_001"].speed=3;
		}
		if(CrossPlatformInputManager.GetButtonDown("ChangeWeapon"))ChangeWeapon();
		
		// Keeps ArmaEmUso within 0 to 4 if a pickup gives a larger number.
		if(ArmaEmUso>4){ArmaEmUso=0;}
		// GetButtonDown and GetButton are both true on the frame Jump is pressed, but Shoot clears
		// podeatirar before its first yield, so the second check fails and only one shot fires.
		if(CrossPlatformInputManager.GetButtonDown("Jump") && podeatirar)
		{
			Debug.Log("Um Botao foi Apertado");
			StartCoroutine(Shoot());
		}
		anim.Blend("MiniGunShotAnim_000");
		if(CrossPlatformInputManager.GetButton("Jump") && podeatirar)
		{
			Debug.Log("Um Botao esta sendo Precionado");
			StartCoroutine(Shoot());
		}
	}
	
	public void OnTriggerEnter (Collider coli) 
	{
		if(coli.gameObject.tag=="WeaponIten")
		{
			ArmaEmUso=coli.gameObject.GetComponent<WeaponIten>().weaponNumber;
			weaponTdeUso=coli.gameObject.GetComponent<WeaponIten>().weapontimer;
			// A pickup with weaponNumber 0 switches to the base weapon without starting the timer.
			if(ArmaEmUso>0)
			{
				weaponT=weaponTdeUso;
				weaponactive=true;
			}
			Destroy(coli.gameObject);
		}
	}
	public IEnumerator Shoot() 
	{
		// This is cleared first, so holding Jump cannot start another Shoot until
		// WeaponShotTime[ArmaEmUso] seconds have passed.
		podeatirar=false;
		GameObject muz=Instantiate(Muzlle,Target[ArmaEmUso].position,Target[ArmaEmUso].rotation);
		muz.transform.parent=Target[ArmaEmUso].gameObject.transform;
		GameObject cap=Instantiate(capsule,Target[ArmaEmUso].position,Target[ArmaEmUso].rotation);
		cap.transform.rotation=Random.rotation;
		
		// The casing gets a random rotation and is pushed backwards along it, with a small
		// downward push added.
		cap.GetComponent<Rigidbody>().AddForce(cap.transform.forward*(-300)+transform.up*(-10));
		Instantiate(Bullets[ArmaEmUso],Target[ArmaEmUso].position,Target[ArmaEmUso].rotation);
		yield return new WaitForSeconds(WeaponShotTime[ArmaEmUso]);
		podeatirar=true;
	}
	/// <summary>
	/// Destroys the current model and moves to the next index, wrapping from 4 back to 0; weaponT
	/// and weaponactive are left unchanged.
	/// </summary>
	public void ChangeWeapon()
	{
		if(armaEquipada)Destroy(armaEquipada);
		ArmaEmUso++;
		if(ArmaEmUso>4){ArmaEmUso=0;}
		armaEquipada=Instantiate(armas[ArmaEmUso],transform.position,transform.rotation);
	}
}
