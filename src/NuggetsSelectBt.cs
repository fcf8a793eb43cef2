/*
 * Tab toggle for the guild hall. When it is checked it moves the shared selection marker to its
 * own position and shows its panel. When it is unchecked it hides the panel. While its panel is
 * visible, the tab's button and scale effect are turned off so it cannot be pressed again. Awake
 * must cache those components before VisablePanel runs.
 */
using PrireLin.Extensions;
using System;
using UnityEngine;

public class NuggetsSelectBt : ToggleBase
{
    public GameObject selectBt;
    public GameObject panel;

    public GuildHallPanel.GuildPanelType keyId;

    private UIButton button;
    private UIButtonScale buttonScale;

    void Awake()
    {
        this.button = this.GetComponent<UIButton>();
        this.buttonScale = this.GetComponent<UIButtonScale>();
    }
    void OnClick()
    {
        this.Trigger();
    }
    protected override void OnSetCheckedRender()
    {
        selectBt.transform.localPosition = this.transform.localPosition;
        this.VisablePanel(true);
    }

    protected override void OnCancelCheckedRender()
    {
        this.VisablePanel(false);
    }

    public void VisablePanel(Boolean visible)
    {
        panel.SetActive(visible);
        this.button.enabled = !visible;
        this.buttonScale.enabled = !visible;
    }
}
