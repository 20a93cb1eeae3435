// Stand-in for NGUI's UIScrollBar: a progress bar whose value is a scroll view's position.
public class UIScrollBar : UIProgressBar
{
}
