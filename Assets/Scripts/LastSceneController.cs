/*
 * Plays a timed closing cutscene. Start, which Unity runs as a coroutine, steps the vepController
 * through its scanning, surprise and follow clips and switches the view from camera2 to camera1.
 * Midway through, Start launches InfectionScreen, which sweeps the texture offset across the three
 * screens one after another. InfectionScreen in turn launches MatTexChange, which flickers each
 * screen between two textures and then sets all three to viralTex with a larger scale and a
 * shifted offset. Both coroutines write to the same screen materials while they run.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LastSceneController : MonoBehaviour
{
    /// <summary>
    /// Object whose Animation component plays the scanning, surprise and follow clips; Start reads
    /// clip lengths from it to time each step.
    /// </summary>
    public GameObject vepController;
    public AnimationClip scanning;
    public AnimationClip surprise;
    public AnimationClip follow;
    public AnimationClip scared;
    /// <summary>
    /// Disabled at the start and enabled after the surprise clip; camera2 is disabled at that same
    /// moment.
    /// </summary>
    public Camera camera1;
    public Camera camera2;
    public GameObject vagueController;
    public AnimationClip enterVague;
    public GameObject screen0;
    public GameObject screen1;
    public GameObject screen2;
    public Material infectedMat;
    public Texture2D infectedTex0;
    public Texture2D infectedTex1;
    public Texture2D viralTex;

    /// <summary>
    /// Each wait uses the current clip's length, so retiming a step only needs a different clip;
    /// the extra 0.1 s after scanning adds a short pause before surprise.
    /// </summary>
    public IEnumerator Start() {
        camera1.enabled = false;
        yield return new WaitForSeconds(1f);
        vepController.animation.clip = scanning;
        vepController.animation.Play();
        audio.Play();
        yield return new WaitForSeconds(vepController.animation.clip.length + 0.1f);
        vepController.animation.clip = surprise;
        vepController.animation.Play();
        yield return new WaitForSeconds(vepController.animation.clip.length);
        camera1.enabled = true;
        camera2.enabled = false;
        vepController.animation.clip = follow;
        vepController.animation.Play();
        // Started without waiting, so the screen sequence runs alongside the follow and vague
        // animations.
        StartCoroutine_Auto(InfectionScreen());
        vagueController.animation.clip = enterVague;
        vagueController.animation.Play();
        yield return new WaitForSeconds(vepController.animation.clip.length);
        vepController.animation.wrapMode = WrapMode.Loop;
        // CrossFade leaves animation.clip set to follow, so the next wait lasts one more follow
        // length.
        vepController.animation.CrossFade("V_E_P__Scared", 1.5f);
        yield return new WaitForSeconds(vepController.animation.clip.length);
    }

    public IEnumerator InfectionScreen() {
        yield return new WaitForSeconds(0.25f);
        StartCoroutine_Auto(MatTexChange());
        // At 0.4 per second, t climbs from 0 to 1 in about 2.5 s, so each screen's sweep takes
        // about 2.5 s and all three take about 7.5 s.
        float speed = 0.4f;
        Vector2 offset;

        float t = 0f;
        while (t < 1f) {
            // The offset is read back first so its y value is kept and only x changes.
            offset = screen0.renderer.material.mainTextureOffset;
            // t is advanced after the assignment, so the last value written is just short of 0.7;
            // for example, t = 0.99 gives -0.1 + 0.8 × 0.99 ≈ 0.692.
            offset.x = Mathf.Lerp(-0.1f, 0.7f, t);
            screen0.renderer.material.mainTextureOffset = offset;
            yield return null;
            t += Time.deltaTime * speed;
        }

        // The second screen starts only after the first sweep has finished, and the third waits
        // for the second.
        float t2 = 0f;
        while (t2 < 1f) {
            offset = screen1.renderer.material.mainTextureOffset;
            offset.x = Mathf.Lerp(-0.1f, 0.7f, t2);
            screen1.renderer.material.mainTextureOffset = offset;
            yield return null;
            t2 += Time.deltaTime * speed;
        }

        float t3 = 0f;
        while (t3 < 1f) {
            offset = screen2.renderer.material.mainTextureOffset;
            offset.x = Mathf.Lerp(-0.1f, 0.7f, t3);
            screen2.renderer.material.mainTextureOffset = offset;
            yield return null;
            t3 += Time.deltaTime * speed;
        }
    }

    public IEnumerator MatTexChange() {
        // Each screen alternates between the two infected textures every 0.5 s; the next screen
        // starts flickering at the moment the previous one settles on infectedTex0.
        screen0.renderer.material.mainTexture = infectedTex1;
        yield return new WaitForSeconds(0.5f);
        screen0.renderer.material.mainTexture = infectedTex0;
        yield return new WaitForSeconds(0.5f);
        screen0.renderer.material.mainTexture = infectedTex1;
        yield return new WaitForSeconds(0.5f);
        screen0.renderer.material.mainTexture = infectedTex0;
        yield return new WaitForSeconds(0.5f);
        screen0.renderer.material.mainTexture = infectedTex1;
        yield return new WaitForSeconds(0.5f);
        screen0.renderer.material.mainTexture = infectedTex0;
        screen1.renderer.material.mainTexture = infectedTex0;
        yield return new WaitForSeconds(0.5f);
        screen1.renderer.material.mainTexture = infectedTex1;
        yield return new WaitForSeconds(0.5f);
        screen1.renderer.material.mainTexture = infectedTex0;
        yield return new WaitForSeconds(0.5f);
        screen1.renderer.material.mainTexture = infectedTex1;
        yield return new WaitForSeconds(0.5f);
        screen1.renderer.material.mainTexture = infectedTex0;
        yield return new WaitForSeconds(0.5f);
        screen1.renderer.material.mainTexture = infectedTex1;
        yield return new WaitForSeconds(0.5f);
        screen1.renderer.material.mainTexture = infectedTex0;
        screen2.renderer.material.mainTexture = infectedTex0;
        yield return new WaitForSeconds(0.5f);
        screen2.renderer.material.mainTexture = infectedTex1;
        yield return new WaitForSeconds(0.5f);
        screen2.renderer.material.mainTexture = infectedTex0;
        yield return new WaitForSeconds(0.5f);
        screen2.renderer.material.mainTexture = infectedTex1;
        // Fourteen 0.5 s waits plus this 0.75 s wait add up to about 7.75 s, which is later than
        // the roughly 7.5 s of sweeps. As a result, the offset set below is not overwritten by
        // InfectionScreen.
        yield return new WaitForSeconds(0.75f);
        screen0.renderer.material.mainTexture = viralTex;
        screen1.renderer.material.mainTexture = viralTex;
        screen2.renderer.material.mainTexture = viralTex;

        // mainTextureScale and mainTextureOffset return Vector2 copies, so each component must be
        // read, changed and assigned back for the change to reach the material.
        Vector2 v;
        v = screen0.renderer.material.mainTextureScale;
        v.x = 1.5f;
        screen0.renderer.material.mainTextureScale = v;
        v = screen1.renderer.material.mainTextureScale;
        v.x = 1.5f;
        screen1.renderer.material.mainTextureScale = v;
        v = screen2.renderer.material.mainTextureScale;
        v.x = 1.5f;
        screen2.renderer.material.mainTextureScale = v;

        v = screen0.renderer.material.mainTextureScale;
        v.y = 1.5f;
        screen0.renderer.material.mainTextureScale = v;
        v = screen1.renderer.material.mainTextureScale;
        v.y = 1.5f;
        screen1.renderer.material.mainTextureScale = v;
        v = screen2.renderer.material.mainTextureScale;
        v.y = 1.5f;
        screen2.renderer.material.mainTextureScale = v;

        v = screen0.renderer.material.mainTextureOffset;
        v.x = -0.25f;
        screen0.renderer.material.mainTextureOffset = v;
        v = screen1.renderer.material.mainTextureOffset;
        v.x = -0.25f;
        screen1.renderer.material.mainTextureOffset = v;
        v = screen2.renderer.material.mainTextureOffset;
        v.x = -0.25f;
        screen2.renderer.material.mainTextureOffset = v;

        v = screen0.renderer.material.mainTextureOffset;
        v.y = -0.15f;
        screen0.renderer.material.mainTextureOffset = v;
        v = screen1.renderer.material.mainTextureOffset;
        v.y = -0.15f;
        screen1.renderer.material.mainTextureOffset = v;
        v = screen2.renderer.material.mainTextureOffset;
        v.y = -0.15f;
        screen2.renderer.material.mainTextureOffset = v;
    }

    public void Main() { }
}
