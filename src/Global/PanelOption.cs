using UnityEngine;

public enum OptionTabs
{
    Shop = 4,
}

/// <summary>
/// The options window. One of its tabs shows at a time.
/// </summary>
public class PanelOption : MonoBehaviour
{
    public GameObject[] tabs;

    public void ShowGroup(OptionTabs tab)
    {
        ToogleActive((int)tab);
        gameObject.SetActive(true);
    }

    public void ToogleActive(int index)
    {
        for (int i = 0; i < tabs.Length; i++)
            tabs[i].SetActive(i == index);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
