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
    /// In screen pixels, with the safe-area origin at the bottom. topMargin = (H - h)/2 - y and
    /// bottomMargin = (H - h)/2 + y. Example: H = 2000, y = 50, h = 1800 gives top 50 and bottom
    /// 150. A full-screen safe area gives 0 and 0.
    /// </summary>
    void calcMargin()
    {
        var safeArea = Screen.safeArea;
        
        var safeAreaHalfHeight = safeArea.height * 0.5f;
        var screenHalfHeight = Screen.height * 0.5f;
        var top = safeAreaHalfHeight + safeArea.y;
        var bottom = safeAreaHalfHeight - safeArea.y;

        m_topMargin = screenHalfHeight - top;
        m_bottomMargin = screenHalfHeight - bottom;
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
