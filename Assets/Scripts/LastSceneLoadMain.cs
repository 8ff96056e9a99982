/*
 * Plays a timed closing sequence on three GUITextures and then loads the scene at build index 1.
 * Start sizes, centers and hides the overlays, then chains coroutines. BlackFade drives the
 * background's alpha, VagueGuiEffect shakes cameraPos while flickering vagueAttackGui, and Pulse
 * swings comingSoonGui's alpha. Most stages are awaited with yield return and so run one after
 * another. The opening background fade and the second shake run alongside the code that follows
 * them. minA and maxA are shared by every call of VagueGuiEffect, which resets them on entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LastSceneLoadMain : MonoBehaviour
{
    public GUITexture comingSoonGui;
    public GUITexture comingSoonGuiBackground;
    public GUITexture vagueAttackGui;
    public Texture2D comingSoon;
    public Texture2D comingSoonViral;
    /// <summary>
    /// Bounds for the random overlay alpha; VagueGuiEffect resets them to 0.5 and 1 and narrows
    /// them as it runs.
    /// </summary>
    private float minA;
    private float maxA;
    public Transform cameraPos;

    public LastSceneLoadMain()
    {
        minA = 0.5f;
        maxA = 1f;
    }

    /// <summary>
    /// Each Rect is read, edited and written back because pixelInset returns a struct copy; width
    /// and height are set before x and y because the offsets read the new size.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Rect bgWidthInset = this.comingSoonGuiBackground.pixelInset;
        bgWidthInset.width = Screen.width;
        this.comingSoonGuiBackground.pixelInset = bgWidthInset;
        Rect bgHeightInset = this.comingSoonGuiBackground.pixelInset;
        bgHeightInset.height = Screen.height;
        this.comingSoonGuiBackground.pixelInset = bgHeightInset;
        Rect bgXInset = this.comingSoonGuiBackground.pixelInset;
        // Screen.width / 2 / Screen.width is integer division and gives 0, so x is minus half the
        // inset width: for a 1920-wide screen, -960, which centers the inset on the object's
        // position.
        bgXInset.x = (Screen.width / 2 / Screen.width) - this.comingSoonGuiBackground.pixelInset.width / 2f;
        this.comingSoonGuiBackground.pixelInset = bgXInset;
        Rect bgYInset = this.comingSoonGuiBackground.pixelInset;
        bgYInset.y = (Screen.height / 2 / Screen.height) - this.comingSoonGuiBackground.pixelInset.height / 2f;
        this.comingSoonGuiBackground.pixelInset = bgYInset;
        Color bgColor = this.comingSoonGuiBackground.color;
        bgColor.a = 0.0f;
        this.comingSoonGuiBackground.color = bgColor;
        // Not awaited, so the background fades from opaque to clear over 2 seconds while the
        // layout below continues.
        this.StartCoroutine_Auto(this.BlackFade(1f, 0.0f, 2f));
        this.comingSoonGui.texture = this.comingSoon;
        Rect guiWidthInset = this.comingSoonGui.pixelInset;
        guiWidthInset.width = Screen.width / 2;
        this.comingSoonGui.pixelInset = guiWidthInset;
        Rect guiHeightInset = this.comingSoonGui.pixelInset;
        guiHeightInset.height = Screen.height / 2;
        this.comingSoonGui.pixelInset = guiHeightInset;
        Rect guiXInset = this.comingSoonGui.pixelInset;
        guiXInset.x = (Screen.width / 2 / Screen.width) - this.comingSoonGui.pixelInset.width / 2f;
        this.comingSoonGui.pixelInset = guiXInset;
        Rect guiYInset = this.comingSoonGui.pixelInset;
        guiYInset.y = (Screen.height / 2 / Screen.height) - this.comingSoonGui.pixelInset.height / 2f;
        this.comingSoonGui.pixelInset = guiYInset;
        Color guiColor = this.comingSoonGui.color;
        guiColor.a = 0.0f;
        this.comingSoonGui.color = guiColor;
        Rect vagueWidthInset = this.vagueAttackGui.pixelInset;
        vagueWidthInset.width = Screen.width;
        this.vagueAttackGui.pixelInset = vagueWidthInset;
        Rect vagueHeightInset = this.vagueAttackGui.pixelInset;
        vagueHeightInset.height = Screen.height;
        this.vagueAttackGui.pixelInset = vagueHeightInset;
        Rect vagueXInset = this.vagueAttackGui.pixelInset;
        // Uses the background's width and height, which hold the same Screen values set for this
        // overlay.
        vagueXInset.x = (Screen.width / 2 / Screen.width) - this.comingSoonGuiBackground.pixelInset.width / 2f;
        this.vagueAttackGui.pixelInset = vagueXInset;
        Rect vagueYInset = this.vagueAttackGui.pixelInset;
        vagueYInset.y = (Screen.height / 2 / Screen.height) - this.comingSoonGuiBackground.pixelInset.height / 2f;
        this.vagueAttackGui.pixelInset = vagueYInset;
        Color vagueColor = this.vagueAttackGui.color;
        vagueColor.a = 0.0f;
        this.vagueAttackGui.color = vagueColor;
        // After 23 seconds the 3-second shake runs to completion, and then the background fades to
        // opaque over 1 second.
        yield return new WaitForSeconds(23f);
        yield return this.StartCoroutine_Auto(this.VagueGuiEffect(3));
        yield return this.StartCoroutine_Auto(this.BlackFade(0.0f, 1f, 1f));
        {
            Color color = this.comingSoonGuiBackground.color;
            color.a = 1f;
            this.comingSoonGuiBackground.color = color;
        }
        yield return new WaitForSeconds(1f);
        float t = 0.0f;
        while (t < 1.0)
        {
            float alpha = Mathf.Lerp(0.0f, 1f, t);
            Color color = this.comingSoonGui.color;
            color.a = alpha;
            this.comingSoonGui.color = color;
            yield return null;
            t += Time.deltaTime;
        }
        yield return new WaitForSeconds(1.5f);
        int flicker = 0;
        // Not awaited: a 1-second shake runs alongside the flicker loop below.
        this.StartCoroutine_Auto(this.VagueGuiEffect(1));
        t = 0.0f;
        // Swaps the texture every frame for 0.25 seconds, since t advances by deltaTime / 0.25; at
        // 60 fps that is about 15 swaps.
        while (t < 1.0)
        {
            if (flicker == 0)
            {
                this.comingSoonGui.texture = this.comingSoonViral;
                flicker = 1;
            }
            else
            {
                this.comingSoonGui.texture = this.comingSoon;
                flicker = 0;
            }
            yield return null;
            t += Time.deltaTime / 0.25f;
        }
        // The number of swaps depends on frame rate, so the viral texture and full alpha are
        // forced here.
        this.comingSoonGui.texture = this.comingSoonViral;
        {
            Color color = this.comingSoonGui.color;
            color.a = 1f;
            this.comingSoonGui.color = color;
        }
        t = 0.0f;
        // t grows by 0.25 per pass, giving four 1-to-0.5-to-1 pulses of about 2 seconds each.
        while (t < 1.0)
        {
            yield return this.StartCoroutine_Auto(this.Pulse(1f, 0.5f));
            yield return this.StartCoroutine_Auto(this.Pulse(0.5f, 1f));
            yield return null;
            t += 0.25f;
        }
        t = 0.0f;
        while (t < 1.0)
        {
            float alpha = Mathf.Lerp(1f, 0.0f, t);
            Color color = this.comingSoonGui.color;
            color.a = alpha;
            this.comingSoonGui.color = color;
            yield return null;
            t += Time.deltaTime;
        }
        PlayerPrefs.SetInt("MediaUnlocked", 1);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Shakes cameraPos and flickers vagueAttackGui for length seconds, since r advances by
    /// deltaTime / length. Each frame, the camera goes to originalPos plus a random offset inside a
    /// sphere of radius shakeAmount, which falls from 0.25 toward 0. The alpha is drawn from [minA,
    /// maxA], which narrows from [0.5, 1] toward [0, 0.25]. At r = 0.5 the radius is 0.125 and the
    /// range is [0.25, 0.625]. The overlay is hidden when the loop ends.
    /// </summary>
    public virtual IEnumerator VagueGuiEffect(int length)
    {
        float shakeAmount = 0.25f;
        Vector3 originalPos = this.cameraPos.transform.position;
        this.minA = 0.5f;
        this.maxA = 1f;
        float r = 0.0f;
        while (r < 1.0)
        {
            this.cameraPos.transform.position = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
            shakeAmount = Mathf.Lerp(0.25f, 0.0f, r);
            float alpha = UnityEngine.Random.Range(this.minA, this.maxA);
            Color color = this.vagueAttackGui.color;
            color.a = alpha;
            this.vagueAttackGui.color = color;
            this.minA = Mathf.Lerp(0.5f, 0.0f, r);
            this.maxA = Mathf.Lerp(1f, 0.25f, r);
            yield return null;
            r += Time.deltaTime / length;
        }
        Color endColor = this.vagueAttackGui.color;
        endColor.a = 0.0f;
        this.vagueAttackGui.color = endColor;
    }

    /// <summary>
    /// Moves comingSoonGui's alpha from startAlpha toward endAlpha over about one second; unlike
    /// BlackFade, it does not set the end value afterwards, so the last alpha stays just short of
    /// it.
    /// </summary>
    public virtual IEnumerator Pulse(float startAlpha, float endAlpha)
    {
        float t = 0.0f;
        while (t < 1.0)
        {
            float alpha = Mathf.Lerp(startAlpha, endAlpha, t);
            Color color = this.comingSoonGui.color;
            color.a = alpha;
            this.comingSoonGui.color = color;
            yield return null;
            t += Time.deltaTime;
        }
    }

    /// <summary>
    /// Fades the background's alpha over duration seconds, then sets endAlpha exactly, so the
    /// result does not depend on the last frame's t.
    /// </summary>
    public virtual IEnumerator BlackFade(float startAlpha, float endAlpha, float duration)
    {
        float t = 0.0f;
        while (t < 1.0)
        {
            float alpha = Mathf.Lerp(startAlpha, endAlpha, t);
            Color color = this.comingSoonGuiBackground.color;
            color.a = alpha;
            this.comingSoonGuiBackground.color = color;
            yield return null;
            t += Time.deltaTime / duration;
        }
        Color endColor = this.comingSoonGuiBackground.color;
        endColor.a = endAlpha;
        this.comingSoonGuiBackground.color = endColor;
    }

    public virtual void Main()
    {
    }
}
