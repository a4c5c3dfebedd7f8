/*
 * A three-button combination lock that opens a drawer. Each Jump press casts a ray up to 2 units
 * from the main camera. If the ray hits a tagged button, that button toggles in or out and records
 * its press position from a shared counter. Once red, green and blue hold positions 1, 2 and 3,
 * the drawer slides out and the spoon appears.
 */
using UnityEngine;

public class LockedDrawer : MonoBehaviour {
    public AudioClip m_Drawer;
    public AudioClip m_Btn;
    public GameObject Spoon;
    /// <summary>
    /// Each button field is 0 while the button is released, or the press position handed out to it
    /// while it is pushed in.
    /// </summary>
    int btnRed;
    int btnBlue;
    int btnGreen;
    /// <summary>
    /// Press position to give the next button pushed in; each release steps it back by one.
    /// </summary>
    int nextOrder = 1;

	void Start () {
	
	}

	void Update () {
        if (Input.GetButtonDown("Jump"))
        {
            RaycastHit hit;
            // The bool result is ignored; with no hit within 2 units, hit stays default with a
            // null collider, which the next check skips.
            Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 2);
            if (hit.collider != null)
            {
                Vector3 pos = hit.collider.transform.position;
                if (hit.collider.gameObject.tag == "btnRed")
                {
                    if (btnRed == 0)
                    {
                        AudioSource.PlayClipAtPoint(m_Btn, this.transform.position);
                        // A pushed button moves 0.04 along world z, and releasing it moves it back
                        // by the same amount.
                        hit.collider.transform.position = new Vector3(pos.x, pos.y, pos.z + 0.04f);
                        btnRed = nextOrder;
                        nextOrder++;
                    }else
                    {
                        AudioSource.PlayClipAtPoint(m_Btn, this.transform.position);
                        hit.collider.transform.position = new Vector3(pos.x, pos.y, pos.z - 0.04f);
                        btnRed = 0;
                        nextOrder--;
                    }
                }
                if (hit.collider.gameObject.tag == "btnBlue")
                {
                    if (btnBlue == 0)
                    {
                        AudioSource.PlayClipAtPoint(m_Btn, this.transform.position);
                        hit.collider.transform.position = new Vector3(pos.x, pos.y, pos.z + 0.04f);
                        btnBlue = nextOrder;
                        nextOrder++;
                    }
                    else
                    {
                        AudioSource.PlayClipAtPoint(m_Btn, this.transform.position);
                        hit.collider.transform.position = new Vector3(pos.x, pos.y, pos.z - 0.04f);
                        btnBlue = 0;
                        nextOrder--;
                    }
                }
                if (hit.collider.gameObject.tag == "btnGreen")
                {
                    if (btnGreen == 0)
                    {
                        AudioSource.PlayClipAtPoint(m_Btn, this.transform.position);
                        hit.collider.transform.position = new Vector3(pos.x, pos.y, pos.z + 0.04f);
                        btnGreen = nextOrder;
                        nextOrder++;
                    }
                    else
                    {
                        AudioSource.PlayClipAtPoint(m_Btn, this.transform.position);
                        hit.collider.transform.position = new Vector3(pos.x, pos.y, pos.z - 0.04f);
                        btnGreen = 0;
                        nextOrder--;
                    }
                }
            }
        }

        // For example, pushing red, then green, then blue gives 1, 2 and 3 and opens the drawer.
        // Clearing the fields keeps this block from running again next frame.
        if(btnBlue > 0 && btnRed > 0 && btnGreen > 0 && btnBlue == 3 && btnRed == 1 && btnGreen == 2)
        {
            btnBlue = 0;
            btnRed = 0;
            btnGreen = 0;
            AudioSource.PlayClipAtPoint(m_Drawer, this.transform.position);
            // Slides the drawer 0.7 back along world z.
            this.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.7f);
            Spoon.SetActive(true);
        }      
	}
}
