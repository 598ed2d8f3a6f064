/*
 * Drives one level's item: three player actions, a shot cooldown and a scrolling ground texture,
 * each tied to sounds played through SoundPlayer. Action 1 either fires a one-shot sound limited
 * by actionTimer or, when action1Loop is set, toggles a looping sound and an optional sprite
 * animation. Action 2 toggles a looping sound and ground scrolling, and action 3 swaps between the
 * normal and active sprite. Update advances the cooldown and the ground every frame. Loops are
 * keyed by the postfixes "action1Sound" and "action2Sound", and ResetLevel must reuse those same
 * keys to stop them.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public Sprite normalSprite;
    public Sprite activeSprite;

    public AudioClip action1Sound;
    public AudioClip action2Sound;
    public AudioClip action3Sound;

    public bool action1Loop;
    public SpriteAnimation action1Animation;

    public UITexture groundTexture;
    public bool groundAutoScroll;

    public float scrollSpeed = 1;
    public float actionTimer;

    /// <summary>
    /// True while a one-shot action may fire; a shot clears it and CheckAction sets it again once
    /// the cooldown has elapsed.
    /// </summary>
    bool canShoot = true;
    float tmpActionDelay;

    /// <summary>
    /// Scroll flag switched by action 2; it has no effect when groundAutoScroll already scrolls the
    /// ground every frame.
    /// </summary>
    bool groundScroll;
    bool action1Played;
    bool action2Played;
    bool action3Played;
    UI2DSprite itemSprite;

    Main mainScript;

    void Awake()
    {
        mainScript = Main.Instance;
        itemSprite = GetComponent<UI2DSprite>();
    }

    void Start()
    {
        // Auto-scrolling items start with action 2 already on, so its looping sound begins at once
        // and the next PlayAction2 call turns it off.
        if (groundAutoScroll)
            PlayAction2();
    }

    void Update()
    {
        CheckAction();
        AnimateGround();
    }

    void CheckAction()
    {
        // The timer restarts at each shot, so a cooldown lasts actionTimer seconds from that shot.
        tmpActionDelay += Time.deltaTime;
        // Example: with actionTimer 0.5, a shot at t=0 blocks further shots until about t=0.5,
        // when the flag is restored and the timer zeroed.
        if (!canShoot && tmpActionDelay >= actionTimer)
        {
            canShoot = true;
            tmpActionDelay = 0;
        }
    }

    void AnimateGround()
    {
        if (groundAutoScroll || groundScroll)
        {
            Rect r = groundTexture.uvRect;

            r.y += Time.deltaTime * scrollSpeed;

            // The offset wraps to 0 on reaching 1 or -1, so it stays within one texture height;
            // with scrollSpeed 1 it climbs from 0 to 1 in about a second and then snaps back, and
            // a negative speed wraps at -1 instead.
            if (r.y <= -1 || r.y >= 1)
                r.y = 0;

            // Rect is a struct copy, so the changed offset takes effect only once it is assigned
            // back.
            groundTexture.uvRect = r;
        }
    }

    public void SetGroundTexture(Texture2D newTexture)
    {
        groundTexture.mainTexture = newTexture;
    }

    public void PlayAction1()
    {
        // Non-looping mode: a press made during the cooldown is dropped, not queued.
        if (!action1Loop)
        {
            if (canShoot)
            {
                SoundPlayer.Instance.PlaySound(action1Sound);
                canShoot = false;
                tmpActionDelay = 0;
            }
        }
        else
        {
            // Looping mode: presses alternate between starting and stopping the loop and its
            // animation.
            action1Played = !action1Played;
            if (action1Played)
            {
                SoundPlayer.Instance.PlayLoopSound(action1Sound, 0, "action1Sound");
                if (action1Animation)
                    action1Animation.Play();
            }
            else
            {
                SoundPlayer.Instance.StopLoopSound("action1Sound");
                if (action1Animation)
                    action1Animation.Stop();
            }
        }
    }

    public void PlayAction2()
    {
        action2Played = !action2Played;
        if (action2Played)
        {
            SoundPlayer.Instance.PlayLoopSound(action2Sound, 0, "action2Sound");
            // Auto-scrolling items keep scrolling regardless, so only manual items tie scrolling
            // to the sound.
            if (!groundAutoScroll)
                groundScroll = true;
        }
        else
        {
            SoundPlayer.Instance.StopLoopSound("action2Sound");
            if (!groundAutoScroll)
                groundScroll = false;
        }
    }

    public void PlayAction3()
    {
        action3Played = !action3Played;
        if (action3Played)
        {
            itemSprite.sprite2D = activeSprite;
        }
        else
        {
            itemSprite.sprite2D = normalSprite;
        }
    }
	
	/// <summary>
	/// Stops both postfixed loops, rewinds the ground and puts back the normal sprite, as the torch
	/// goes off on close.
	/// </summary>
	public void ResetLevel()
	{
        SoundPlayer.Instance.StopLoopSound("action1Sound");
        SoundPlayer.Instance.StopLoopSound("action2Sound");
		
		action1Played = false;
        action2Played = false;
        // Clearing the cooldown lets the first shot after reopening fire at once.
        canShoot = true;
	  	tmpActionDelay = 0;
        if (action1Animation)
            action1Animation.Stop();

        groundScroll = false;
        Rect r = groundTexture.uvRect;

        r.y = 0f;

        groundTexture.uvRect = r;
        // Called only when the sprite is active, because PlayAction3 toggles; calling it otherwise
        // would switch to the active sprite.
        if (action3Played)
            PlayAction3();
	}
}
