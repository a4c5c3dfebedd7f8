/*
 * Turns Jump presses into interactions. In Update, a press sets jump and casts a 2-unit ray from
 * the main camera; a hit drawer has its tag flipped between Drawer and DraweOpen, which the Drawer
 * script reads to slide it, and closing an open drawer also takes the key if it is showing.
 * FixedUpdate passes the press to jumpStep for one physics step, in which OnTriggerStay acts on
 * the tagged trigger the player is inside: taking items, opening the egg with the spoon and the
 * cage with the key, and revealing number objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Player : MonoBehaviour
{
    /// <summary>
    /// Holds the player's own take, miss and lock sounds; each use reassigns its clip and calls
    /// Play, so a new sound cuts off the last one, while world sounds go through PlayClipAtPoint
    /// instead.
    /// </summary>
    public AudioSource m_AudioSource; 
    public AudioClip m_TakeSound; 
    public AudioClip m_MissSound;
    public AudioClip m_EggOpen;
    public AudioClip m_Drawer;
    public AudioClip m_LockOpen;
    public AudioClip m_CageDoor;
    public AudioClip m_NumDrop;

    public GameObject Num1;
    public GameObject Num2;
    public GameObject Num3;
    public GameObject Key;
    public GameObject CageDoor;
    public GameObject  Butterfly;
    public GameObject Wings;
    public GameObject numCod;

    /// <summary>
    /// Set by taking the spoon and cleared when the egg opens, so each spoon opens one egg.
    /// </summary>
    public bool bspoon = false;
    /// <summary>
    /// Set by taking the key, from an open drawer in Update or from a key-tagged trigger, and
    /// cleared when the cage opens.
    /// </summary>
    public bool bkey = false;
    /// <summary>
    /// These three record that the matching number object was picked up in OnTriggerStay.
    /// </summary>
    public bool num1 = false;
    public bool num2 = false;
    public bool num3 = false;

    // A Jump press waits in jump for the next physics step, the only one to see it in jumpStep.
    bool jump = false;
    bool jumpStep = false;

    void Update()
    {


        if (Input.GetButtonDown("Jump"))
        {
            // Set on every press, hit or not, so trigger pickups work without looking at the
            // object.
            jump = true;

            RaycastHit hit = new RaycastHit();
            Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 2.0f);
            if (hit.collider != null)
            {

                if (hit.collider.gameObject.tag == "Drawer")
                {
                AudioSource.PlayClipAtPoint(m_Drawer, transform.position);
                // The tag is the drawer's state: its Drawer component sees DraweOpen on its next
                // Update and slides it out.
                hit.collider.gameObject.tag = "DraweOpen";
                
                }
                else if (hit.collider.gameObject.tag == "DraweOpen")
                {
                AudioSource.PlayClipAtPoint(m_Drawer, transform.position);
                    
                    // Once the key is destroyed, Unity's null check on Key is true and later
                    // closes skip this; activeSelf is true only after an opening drawer has shown
                    // it.
                    if (Key != null)
                    {
                        if (Key.activeSelf)
                        {
                            m_AudioSource.clip = m_TakeSound;
                            m_AudioSource.Play();
                            Destroy(Key);
                            bkey = true;
                        }
                    }
                    // Retagging starts the drawer's closing slide in the Drawer component.
                    hit.collider.gameObject.tag = "Drawer";
                }



            }
        }

    }

  
    void FixedUpdate()
    {
        // Copying then clearing hands a press to exactly one physics step; a frame with no physics
        // step leaves it waiting for the next.
        jumpStep = jump;
        jump = false;
    }

    /// <summary>
    /// OnTriggerStay runs on physics steps, of which a frame may hold none or several, so it takes
    /// a Jump press from jumpStep, once, in the first step after the press.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "spoon")
            {
            if (jumpStep)
            {
                    m_AudioSource.clip = m_TakeSound;
                    m_AudioSource.Play();
                    Destroy(col.gameObject);
                    bspoon = true;
                }
            }


        if (col.gameObject.tag == "egg")
        {
            if (jumpStep)
            {
                // Without the spoon the egg stays and only the miss sound plays.
                if (bspoon)
                {
                    AudioSource.PlayClipAtPoint(m_EggOpen, col.transform.position);
                    AudioSource.PlayClipAtPoint(m_NumDrop, col.transform.position);
                    Destroy(col.gameObject);
                    // The spoon is used up and Num1 appears in its place.
                    bspoon = false;
                    Num1.SetActive(true);
                }
                else
                {
                    m_AudioSource.clip = m_MissSound;
                    m_AudioSource.Play();
                }
            }
        }

        // This path destroys the drawer object outright instead of retagging it; the key shows
        // only if it has not been taken already.
        if (col.gameObject.tag == "Drawer")
        {
            if (jumpStep)
            {
                AudioSource.PlayClipAtPoint(m_Drawer, col.transform.position);
                Destroy(col.gameObject);
                if (Key != null)
                {
                    Key.SetActive(true);
                }
            }
        }

        if (col.gameObject.tag == "key")
        {
            if (jumpStep)
            {
                m_AudioSource.clip = m_TakeSound;
                m_AudioSource.Play();
                Destroy(col.gameObject);
                bkey = true;
            }
        }

        if (col.gameObject.tag == "cage")
        {
            if (jumpStep)
            {

                // Opening the cage removes the door and the Butterfly object, uses up the key, and
                // shows Wings and numCod.
                if (bkey)
                {
                    m_AudioSource.clip = m_LockOpen;
                    m_AudioSource.Play();
                    AudioSource.PlayClipAtPoint(m_CageDoor, col.transform.position);
                    Destroy(CageDoor);
                    Destroy(Butterfly);
                    bkey = false;
                    Wings.SetActive(true);
                    numCod.SetActive(true);
                }
                else
                {
                    m_AudioSource.clip = m_MissSound;
                    m_AudioSource.Play();
                }
            }
        }

        // The face needs no item; Jump inside it reveals Num2.
        if (col.gameObject.tag == "face")
        {
            if (jumpStep)
            {
                AudioSource.PlayClipAtPoint(m_NumDrop, col.transform.position);
                Destroy(col.gameObject);
                Num2.SetActive(true);
            }
        }

        // The number objects need no item; each is taken with the shared take sound and sets its
        // own flag.
        if (col.gameObject.tag == "num1")
        {
            if (jumpStep)
            {
                m_AudioSource.clip = m_TakeSound;
                m_AudioSource.Play();
                Destroy(col.gameObject);
                num1 = true;
            }
        }

        if (col.gameObject.tag == "num2")
        {
            if (jumpStep)
            {
                m_AudioSource.clip = m_TakeSound;
                m_AudioSource.Play();
                Destroy(col.gameObject);
                num2 = true;
            }
        }

        if (col.gameObject.tag == "num3")
        {
            if (jumpStep)
            {
                m_AudioSource.clip = m_TakeSound;
                m_AudioSource.Play();
                Destroy(col.gameObject);
                num3 = true;
            }
        }
    }










}
