using UnityEngine;

public class SafeAreaManager : SA_NonMonoSingleton<SafeAreaManager>
{
    float m_topMargin;
    public float topMargin
    {
        get
        {
            return m_topMargin;
        }
    }

    float m_bottomMargin;
    public float bottomMargin
    {
        get
        {
            return m_bottomMargin;
        }
    }

    /// <summary>
    /// The margins stay fixed until initialize is called again.
    /// </summary>
    public void initialize()
    {
        calcMargin();
    }

    /// <summary>
    /// In screen pixels, with the safe-area origin at the bottom. topMargin = H - (y + h) and
    /// bottomMargin = y. Example: H = 2000, y = 50, h = 1800 gives top 150 and bottom 50. A
    /// full-screen safe area gives 0 and 0.
    /// </summary>
    void calcMargin()
    {
        var safeArea = Screen.safeArea;
        
        var top = safeArea.y + safeArea.height;
        var bottom = safeArea.y;

        m_topMargin = Screen.height - top;
        m_bottomMargin = bottom;
    }

    /// <summary>
    /// Screen.dpi is 0 when Unity cannot determine it.
    /// </summary>
    public string outPut()
    {
        var rect = new Rect(0, 0, Screen.width, Screen.height);
        var myRect = rect.ToString();
        var safeAreaRect = Screen.safeArea.ToString();
        var margin = string.Format("(top : {0}, bottom : {1})", m_topMargin, m_bottomMargin);
        return string.Format("ScreenRect {0}\nSafeAreaRect {1}\nMargin {2}\ndpi {3}", myRect, safeAreaRect, margin, Screen.dpi);
    }
}
