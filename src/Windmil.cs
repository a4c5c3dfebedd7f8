/*
 * Reads Jump presses as presses on nine buttons tagged btn1 to btn9. A 2-unit ray from the main
 * camera finds the collider in view, and a press on a button flips its flag and halves or restores
 * its scale, so a pressed button shows at half size. Every frame, after input, the nine flags are
 * checked against one fixed pattern; while it holds, the door is destroyed with a sound once and
 * the wings turn one degree about z per frame. Releasing any button of the pattern stops the
 * turning, but the door stays gone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Windmil : MonoBehaviour
{
    public GameObject Num3;
    public GameObject Door;
    public Transform wings;
    public AudioClip m_Btn;
    public AudioClip m_Door;

    /// <summary>
    /// Each flag is true while its button is pressed, that is at half scale; all start released at
    /// full scale.
    /// </summary>
    private bool bnum1 = false;
    private bool bnum2 = false;
    private bool bnum3 = false;
    private bool bnum4 = false;
    private bool bnum5 = false;
    private bool bnum6 = false;
    private bool bnum7 = false;
    private bool bnum8 = false;
    private bool bnum9 = false;




    void Start()
    {

    }

    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            RaycastHit hit = new RaycastHit();
            // Any collider within 2 units counts as a hit, so the button sound below plays
            // even when the ray misses every button.
            Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 2.0f);
            if (hit.collider != null)
            {
                AudioSource.PlayClipAtPoint(m_Btn, transform.position);
                // Read before the tag tests, so whichever branch matches scales from the button's
                // current size.
                Vector3 scale = hit.collider.transform.localScale;
                // The tags are tested in separate ifs, but a collider has one tag, so at most one
                // branch runs per press.
                if (hit.collider.gameObject.tag == "btn1")
                {
                    if (!bnum1)
                    {
                        // Halving each axis on press and doubling on the next press returns the
                        // button to its size, e.g. 1 becomes 0.5 and then 1 again.
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum1 = true;
                    }
                    else
                    {
                        // Doubling undoes the halving above, so the flag and the scale stay in
                        // step as long as only this script changes the scale.
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum1 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn2")
                {
                    if (!bnum2)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum2 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum2 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn3")
                {
                    if (!bnum3)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum3 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum3 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn4")
                {
                    if (!bnum4)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum4 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum4 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn5")
                {
                    if (!bnum5)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum5 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum5 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn6")
                {
                    if (!bnum6)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum6 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum6 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn7")
                {
                    if (!bnum7)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum7 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum7 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn8")
                {
                    if (!bnum8)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum8 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum8 = false;
                    }
                }

                if (hit.collider.gameObject.tag == "btn9")
                {
                    if (!bnum9)
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x / 2, scale.y / 2, scale.z / 2);
                        bnum9 = true;
                    }
                    else
                    {
                        hit.collider.transform.localScale = new Vector3(scale.x * 2, scale.y * 2, scale.z * 2);
                        bnum9 = false;
                    }
                }
            }
        }

        // Runs every frame, not only on presses. The pattern is buttons 2, 6 and 8 pressed and the
        // other six released: pressing 2, 6 and 8 from the start meets it, while also pressing 1
        // breaks it until 1 is pressed again.
        if (!bnum1 && bnum2 && !bnum3 && !bnum4 && !bnum5 && bnum6 && !bnum7 && bnum8 && !bnum9)
        {
            // Destroy takes effect at the end of the frame, after which Unity's bool test on Door
            // is false, so the door sound and Destroy happen only once while the pattern holds.
            if (Door)
            {
                AudioSource.PlayClipAtPoint(m_Door, transform.position);
                Destroy(Door);
            }
           
            // Adds one degree to z each frame, so the turn rate follows the frame rate: at 60
            // frames a second the wings turn 60 degrees a second.
            wings.eulerAngles = new Vector3(wings.eulerAngles.x, wings.eulerAngles.y, wings.eulerAngles.z + 1);
        }


    }
}
