/*
 * Module that registers ExctingMediator on start and removes it by name on dispose.
 */
using UnityEngine;
using PrireLin.Managers.Helper;
using Config;

public class ExcitingModule : BaseModule
{
    public ExcitingModule() : base(null)
    {
    }

    protected override void _Start()
    {
        facade.RegisterMediator(new ExctingMediator(_data));
    }

    protected override void _Dispose()
    {
        facade.RemoveMediator(ExctingMediator.NAME);
    }
}
