using UnityEngine;

[System.Serializable]
public class LevelItem
{
    public GameObject parent;
    public GameObject[] children;
    public int childrenIndex;
    public int maxChildrenIndex;
    //prev
    public int prevChildrenIndex;
	
    public void Init()
    {
        // This must run before switching, because an empty children array gives -1.
        maxChildrenIndex = children.Length - 1;
    }

    /// <summary>
    /// Moves one step back and wraps from the first child to the last, hiding the old child and
    /// showing the new one.
    /// </summary>
    public void SwitchLeft()
    {
        prevChildrenIndex = childrenIndex;
        if (childrenIndex == 0)
            childrenIndex = maxChildrenIndex;
        else
            childrenIndex--;
        children[prevChildrenIndex].SetActive(false);
        children[childrenIndex].SetActive(true);
    }
	
    public void SwitchRight()
    {
        // Moves one step forward and wraps from the last child to the first; the previous child is
        // hidden again before the new one is shown.
        prevChildrenIndex = childrenIndex;
        children[childrenIndex].SetActive(false);
        if (childrenIndex == maxChildrenIndex)
            childrenIndex = 0;
        else
            childrenIndex++;
        children[prevChildrenIndex].SetActive(false);
        children[childrenIndex].SetActive(true);
    }
}
