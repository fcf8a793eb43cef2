/*
 * Builds three nested levels of buttons under one table from CraftManager's recipe list. Each
 * button only sends a notification carrying its Recipe, SubRecipe or Composecfg; the next level
 * opens when ShowSecondMenu or ShowComposeRecipe is called. _curRecipe and _curSubRecipe remember
 * the open levels so UpdateMenu can rebuild and reopen them. Opening a level first clears it and
 * every level below it.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// The compose page's recipe menu: recipe types, under the chosen type its subtypes, under the
/// chosen subtype its recipes. A choice goes to the craft mediator as a notification.
/// </summary>
public class ComposeMenu : MonoBehaviour
{
    public GameObject firstTmplet;
    public GameObject secondTmplet;
    public GameObject recipeTmplet;
    public UITable table;

    /// <summary>
    /// One list per level, so a level can be cleared without touching the ones above it.
    /// </summary>
    private List<GameObject> _firstButtons = new List<GameObject>();
    private List<GameObject> _secondButtons = new List<GameObject>();
    private List<GameObject> _recipeButtons = new List<GameObject>();
    private Recipe _curRecipe;
    private SubRecipe _curSubRecipe;

    /// <summary>
    /// Builds the recipe types and closes any open subtypes and recipes.
    /// </summary>
    public void InitFirstMenu()
    {
        _curRecipe = null;
        _curSubRecipe = null;
        Clear(_recipeButtons);
        Clear(_secondButtons);
        Clear(_firstButtons);
        foreach (Recipe recipe in ManagerTemplate<CraftManager>.instance.Recipelist)
        {
            // Each lambda captures its own local copy, so every button reports the item it was
            // built for, not the loop's last one.
            Recipe r = recipe;
            _firstButtons.Add(AddButton(firstTmplet, r.typedes, go =>
                Facade.Instance.SendNotification(CraftNotes.CRAFT_CHOOSE_COMPOSE_MENU_FIRST, r)));
        }
        Reposition();
    }

    public void ShowSecondMenu(Recipe recipe)
    {
        Clear(_recipeButtons);
        Clear(_secondButtons);
        _curRecipe = recipe;
        // The subtype belongs to the previous type, so it is forgotten here.
        _curSubRecipe = null;
        if (recipe == null)
        {
            return;
        }
        foreach (SubRecipe subRecipe in recipe.subrecipelist)
        {
            SubRecipe s = subRecipe;
            _secondButtons.Add(AddButton(secondTmplet, s.subtypedes, go =>
                Facade.Instance.SendNotification(CraftNotes.CRAFT_CHOOSE_COMPOSE_MENU_SECOND, s)));
        }
        Reposition();
    }

    public void ShowComposeRecipe(SubRecipe subRecipe)
    {
        Clear(_recipeButtons);
        _curSubRecipe = subRecipe;
        if (subRecipe == null)
        {
            return;
        }
        foreach (Composecfg cfg in subRecipe.composecfglist)
        {
            Composecfg c = cfg;
            Goodscfg goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(c.preview);
            // A preview with no goods config shows its raw value as text instead of a name.
            _recipeButtons.Add(AddButton(recipeTmplet, goods == null ? c.preview.ToString() : goods.goodsName, go =>
                Facade.Instance.SendNotification(CraftNotes.CRAFT_CHOOSE_RECIPE, c)));
        }
        Reposition();
    }

    /// <summary>
    /// Builds the menu again with the same type and subtype open (after a compose, what can be
    /// made has changed).
    /// </summary>
    public void UpdateMenu()
    {
        // Saved before InitFirstMenu nulls both fields; ShowSecondMenu also nulls the subtype,
        // which ShowComposeRecipe then sets again.
        Recipe recipe = _curRecipe;
        SubRecipe subRecipe = _curSubRecipe;
        InitFirstMenu();
        if (recipe != null)
        {
            ShowSecondMenu(recipe);
        }
        if (subRecipe != null)
        {
            ShowComposeRecipe(subRecipe);
        }
    }

    private GameObject AddButton(GameObject template, string text, UIEventListener.VoidDelegate onClick)
    {
        // With no table, the buttons are added to this object itself, and Reposition then does
        // nothing.
        GameObject go = NGUITools.AddChild(table != null ? table.gameObject : gameObject, template);
        // Activated so the clone shows whatever state the template is kept in.
        go.SetActive(true);
        UILabel label = go.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
        // UIEventListener.Get adds the listener if it is absent; this assignment replaces any
        // earlier handler.
        UIEventListener.Get(go).onClick = onClick;
        return go;
    }

    private void Clear(List<GameObject> buttons)
    {
        foreach (GameObject go in buttons)
        {
            Destroy(go);
        }
        buttons.Clear();
    }

    private void Reposition()
    {
        if (table != null)
        {
            table.Reposition();
        }
    }
}
