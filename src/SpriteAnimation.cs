/*
 * Frame-by-frame sprite animation for a UI2DSprite. Start copies the sprites array into an
 * internal list. Play rewinds to the first frame and starts playback, Stop rewinds and halts it,
 * and each FixedUpdate call advances at most one frame according to framesPerSecond. With loop
 * set, playback wraps to the first frame; otherwise it holds on the last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpriteAnimation : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    protected int mFPS = 30;
    [SerializeField]
    [HideInInspector]
    protected string mPrefix = string.Empty;
    [HideInInspector]
    [SerializeField]
    protected bool mLoop = true;
    [SerializeField]
    [HideInInspector]
    protected bool mSnap = true;

    protected UI2DSprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;
    protected List<Sprite> mSpriteList = new List<Sprite>();
    bool mIsPlaying;

    public Sprite[] sprites;
	
    public int framesPerSecond = 30;
    public bool loop = true;
	int frames;
	
    private void Start()
    {
        RebuildSpriteList();
        frames = mSpriteList.Count;
    }

    private void FixedUpdate()
    {
        PerformAction();
    }

    public void RebuildSpriteList()
    {
        // The UI2DSprite is fetched lazily, and the list stays empty when the object has none or
        // when sprites is empty.
        if (mSprite == null) mSprite = GetComponent<UI2DSprite>();
        mSpriteList.Clear();

        if (mSprite != null && sprites.Length > 0)
        {
            foreach (Sprite s in sprites)
            {
                mSpriteList.Add(s);
            }
        }
    }

    public void Reset()
    {
        mIndex = 0;

        if (mSprite != null && mSpriteList.Count > 0)
        {
            mSprite.sprite2D = mSpriteList[mIndex];
        }
    }

    /// <summary>
    /// Start playing.
    /// </summary>

    public void Play()
    {
        Reset();
        // The object is activated because FixedUpdate, which advances the frames, runs only on
        // active objects.
        gameObject.SetActive(true);
        if (!mIsPlaying)
            mIsPlaying = true;

    }

    public void Stop()
    {
        if (mIsPlaying)
        {
            mIsPlaying = false;
            Reset();
        }
    }

    public void PerformAction()
    {
        // Needs at least two frames and a positive rate; with a single sprite the image stays as
        // Reset left it.
        if (mIsPlaying && mSpriteList.Count > 1 && framesPerSecond > 0)
        {
            mDelta += RealTime.deltaTime;
            float rate = 1f / framesPerSecond;

            // Example: at 30 fps the rate is about 0.033 s; once mDelta exceeds it, one rate is
            // subtracted and one frame advanced, so leftover time carries over to the next call.
            if (rate < mDelta)
            {
                mDelta = (rate > 0f) ? mDelta - rate : 0f;

                if (++mIndex >= mSpriteList.Count)
                {
                    if (loop)
                    {
                        mIndex = 0;
                        Reset();
                    }
                    else
                    {
                        // Without loop the index holds on the last frame while mIsPlaying stays
                        // true.
                        mIndex = mSpriteList.Count - 1;
                    }
                }
                mSprite.sprite2D = mSpriteList[mIndex];
            }
        }
    }

    public void SetSpriteList(Sprite[] newSpriteList)
    {
        sprites = newSpriteList;
        RebuildSpriteList();
        // An empty array leaves the list empty, so this index throws.
        mSprite.sprite2D = mSpriteList[0];
    }
}
