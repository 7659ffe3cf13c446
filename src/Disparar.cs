/*
 * Drives the player each frame: movement axes set the rigidbody's velocity and facing and play the
 * run animation, X cycles through four weapons, and Z fires the current weapon when the cooldown
 * allows. ArmaEmUso indexes Bullets and targets for every attack and armas for the held model, so
 * all three arrays need entries for indices 0 to 3. Each attack sets podedisparar to false and
 * reloads disparar from dispararcooldown; Update counts disparar down and re-enables firing at
 * zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Disparar : MonoBehaviour
{
    public GameObject[] armas = new GameObject[1];
    public GameObject[] Bullets = new GameObject [1];
    public GameObject[] targets = new GameObject[1];
    public int ArmaEmUso = 0;

    public GameObject armaEquipada;

    public float BulletSpeed;

    public Animation anim;

    public bool podedisparar;

    public float disparar = 0;
    public float dispararcooldown = 0;
    public bool parado;
    public float speed;
    void Start(){
        anim = gameObject.GetComponent<Animation>();
        // Attack clips sit on layer 1 above RunAnim on layer 0, so an attack CrossFade plays over
        // running instead of being faded out by it.
        anim["RunAnim"].layer = 0;
        anim["PunchsAnim"].layer = 1;
        anim["GrenadeAnim"].layer = 1;
        anim["PistolShoot"].layer = 1;

        anim["RunAnim"].speed = 2f;
    }
    
    void Update()
    {
        var translateZ = Input.GetAxis("Vertical");
        var translateX = Input.GetAxis("Horizontal");
        
        if (translateZ != 0)
        {
            anim.CrossFade("RunAnim");
            // Only the horizontal components come from input, and the current vertical velocity is
            // kept so gravity still acts; with speed 5 and both axes at 1 the velocity becomes (5,
            // y, 5), and the player turns to face along it.
            gameObject.GetComponent<Rigidbody>().velocity = new Vector3((translateX * speed), GetComponent<Rigidbody>().velocity.y, translateZ * speed);
			transform.rotation = Quaternion.LookRotation(GetComponent<Rigidbody>().velocity);
        }

		if (translateX != 0)
        {
            anim.CrossFade("RunAnim");
            gameObject.GetComponent<Rigidbody>().velocity = new Vector3((translateX * speed), GetComponent<Rigidbody>().velocity.y, translateZ * speed);
			transform.rotation = Quaternion.LookRotation(GetComponent<Rigidbody>().velocity);

        }

        if (Input.GetKeyDown(KeyCode.X)) ChangeWeapon();
        
        if (ArmaEmUso > 3) ArmaEmUso = 0;

        if (gameObject.GetComponent<Rigidbody>().velocity == Vector3.zero) parado = true;

        if (disparar > 0)
        {
            disparar -= Time.deltaTime;
        }

        // The countdown is clamped at zero; with dispararcooldown 0.5 the next Z press is accepted
        // about half a second after an attack.
        if (disparar <= 0)
        {
            disparar = 0;
            podedisparar = true;
        }

        if (ArmaEmUso == 0)
        {
            if (podedisparar && Input.GetKeyDown(KeyCode.Z))
            {
                StartCoroutine(DisparoSoco());
                anim.CrossFade("PunchsAnim");
            }
        }

        if (ArmaEmUso == 1)
        {
            if (podedisparar && Input.GetKeyDown(KeyCode.Z))
            {
                DisparoPistola();
                anim.CrossFade("PistolShoot");
            }
        }

        if (ArmaEmUso == 2)
        {
            if (podedisparar && Input.GetKeyDown(KeyCode.Z))
            {
                StartCoroutine(DisparoGranada());
                anim.CrossFade("GrenadeAnim");
            }
        }

        if (ArmaEmUso == 3)
        {
            if (podedisparar && Input.GetKeyDown(KeyCode.Z))
            {
                StartCoroutine(DisparoBastao());
                anim.CrossFade("BatAnim");
            }
        }

    }
    public IEnumerator DisparoSoco()
    {
        podedisparar = false;

        disparar = dispararcooldown;
        Instantiate(Bullets[ArmaEmUso], targets[ArmaEmUso].transform.position, targets[ArmaEmUso].transform.rotation);

        // The punch lunges the player forward at 30 units per second for 0.1 seconds, about 3
        // units, then stops it.
        gameObject.GetComponent<Rigidbody>().velocity = transform.forward * 30;

        yield return new WaitForSeconds(0.1f);

        gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;

    }

        
    public void DisparoPistola()
    {
        podedisparar = false;

        disparar = dispararcooldown;
        GameObject Bullet = Instantiate(Bullets[ArmaEmUso], targets[ArmaEmUso].transform.position, targets[ArmaEmUso].transform.rotation);

        Bullet.GetComponent<Rigidbody>().velocity = transform.forward * BulletSpeed;

    }

    public IEnumerator DisparoGranada()
    {        
        podedisparar = false;

        disparar = dispararcooldown;
        // The grenade spawns 0.5 seconds after the press, and ArmaEmUso is read after the wait, so
        // the prefab and spawn point come from whichever weapon is selected by then.
        yield return new WaitForSeconds(0.5f);

        GameObject tiro = Instantiate(Bullets[ArmaEmUso], targets[ArmaEmUso].transform.position, targets[ArmaEmUso].transform.rotation);
        tiro.GetComponent<Rigidbody>().velocity = transform.forward * BulletSpeed;

    }

    public IEnumerator DisparoBastao()
    {
        podedisparar = false;

        disparar = dispararcooldown;
        yield return new WaitForSeconds(0.5f);


        Instantiate(Bullets[ArmaEmUso], targets[ArmaEmUso].transform.position, targets[ArmaEmUso].transform.rotation);

    }

    public void ChangeWeapon()
    {
        // The previous model is destroyed first so only one held weapon exists, and the new one is
        // spawned at the player's position and rotation.
        if (armaEquipada)
            Destroy(armaEquipada);

        ArmaEmUso++;
        if (ArmaEmUso > 3) ArmaEmUso = 0;
        armaEquipada = Instantiate(armas[ArmaEmUso],transform.position, transform.rotation);



    }
}
