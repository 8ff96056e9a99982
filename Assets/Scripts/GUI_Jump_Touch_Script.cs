/*
 * Runs an on-screen action button drawn as a GUITexture. Start places it near the bottom right,
 * and each frame Update swaps its texture to match the player's upgrade flags. A touch that begins
 * on the button becomes a giga-arms drop, a jump plus launcher, or a plain jump. The button dims
 * while pressed and returns to its resting alpha when a touch ends.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_Jump_Touch_Script : MonoBehaviour
{
    private int customIntPlacement = 25;
    private int customIntSize = 75;
    public Texture normalGUI;
    public Texture codeLauncherGUI;
    public Texture gigaArmsGUI;
    public JoystickPositioningHelper joystickPositioningHelper;
    private PlayerUpgradeController playerUpgradeScript;
    private GigaArms_Logic gigaLogicScript;
    private bool canTouch = true;
    
    public virtual void Start()
    {
        Color color = guiTexture.color;
        color.a = 0.3f;
        guiTexture.color = color;
        // With zero position and scale, the GUITexture takes its screen rectangle from pixelInset
        // alone, in pixels.
        transform.position = Vector3.zero;
        transform.localScale = Vector3.zero;
        
        // Rect is a struct, so each field is changed on a copy and then written back to
        // pixelInset.
        Rect inset = guiTexture.pixelInset;
        inset.height = guiTexture.pixelInset.height + JoystickPositioningHelper.guiTextureHeight;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        inset.width = guiTexture.pixelInset.width + JoystickPositioningHelper.guiTextureWidth;
        guiTexture.pixelInset = inset;
        
        inset = guiTexture.pixelInset;
        // Integer division makes the first term 0 for any positive width, so x is Screen.width
        // minus the button width minus 100; an 800-wide screen and a 100-wide button give 600.
        inset.x = ((Screen.width / 2) / Screen.width) + Screen.width - guiTexture.pixelInset.width - 100;
        guiTexture.pixelInset = inset;
        inset = guiTexture.pixelInset;
        // The first term is again 0, so the button sits 50 pixels above the bottom edge.
        inset.y = ((Screen.height) / 2) / Screen.height + 50;
        guiTexture.pixelInset = inset;
        
        playerUpgradeScript = (PlayerUpgradeController)GameObject.Find("Player").GetComponent(typeof(PlayerUpgradeController));
    }
    
    public virtual void Update()
    {
        if (playerUpgradeScript == null)
        {
            playerUpgradeScript = (PlayerUpgradeController)GameObject.Find("Player").GetComponent(typeof(PlayerUpgradeController));
        }
        else
        {
            // When both upgrades are set, the code launcher texture is shown.
            if (playerUpgradeScript.codeLauncherUpgrade)
            {
                guiTexture.texture = codeLauncherGUI;
            }
            else
            {
                if (playerUpgradeScript.gigaUpgrade)
                {
                    guiTexture.texture = gigaArmsGUI;
                }
                else
                {
                    guiTexture.texture = normalGUI;
                }
            }
        }
        
        // While timeScale is 0, new presses are ignored, but the release check below still runs.
        if (Time.timeScale == 0)
        {
            canTouch = false;
        }
        else
        {
            canTouch = true;
        }
        
        if (Input.touchCount == 0)
        {
            Color color = guiTexture.color;
            color.a = 0.3f;
            guiTexture.color = color;
        }
        else
        {
            for (int x = 0; x < Input.touchCount; x++)
            {
                if (canTouch)
                    if (guiTexture.HitTest(Input.GetTouch(x).position))
                    {
                        // Acting only in the Began phase fires one action per press instead of one
                        // per frame while a finger stays down.
                        if (Input.GetTouch(x).phase == TouchPhase.Began)
                        {
                            Color color = guiTexture.color;
                            color.a = 0.2f;
                            guiTexture.color = color;
                            if (playerUpgradeScript.gigaUpgrade)
                            {
                                // The arms logic is looked up by object name on each press, and
                                // its animationController flag keeps a second DropObject from
                                // starting while it is set.
                                gigaLogicScript = (GigaArms_Logic)GameObject.Find("GA Game Object").GetComponent(typeof(GigaArms_Logic));
                                if (!gigaLogicScript.animationController)
                                {
                                    gigaLogicScript.animationController = true;
                                    StartCoroutine(gigaLogicScript.DropObject());
                                }
                            }
                            else
                            {
                                if (playerUpgradeScript.codeLauncherUpgrade)
                                {
                                    playerUpgradeScript.PlayerJump();
                                    StartCoroutine(playerUpgradeScript.PlayerLauncher());
                                }
                                else
                                {
                                    playerUpgradeScript.PlayerJump();
                                }
                            }
                        }
                    }
                // Any touch that ends or is cancelled, even off the button, restores the resting
                // alpha.
                if ((Input.GetTouch(x).phase == TouchPhase.Ended) || (Input.GetTouch(x).phase == TouchPhase.Canceled))
                    {
                        Color color = guiTexture.color;
                        color.a = 0.3f;
                        guiTexture.color = color;
                    }
            }
        }
    }
}
