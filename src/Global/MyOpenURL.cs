/*
 * Opens the home pages of two social networks in the browser through Application.OpenURL.
 */
using UnityEngine;

public static class MyOpenURL
{
    public static void OpenUrlVKontakte()
    {
        Application.OpenURL("https://vk.com/");
    }

    public static void OpenUrlFacebook()
    {
        Application.OpenURL("https://www.facebook.com/");
    }
}
