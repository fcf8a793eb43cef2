/*
 * Wires four backpack features into the PureMVC facade: backpack, rare wear, rare weapon and
 * fashion. For each one, _Start registers a proxy, a command under its NAME and a mediator built
 * with the module's _data. _Dispose removes the same twelve registrations by NAME. A feature added
 * to one method therefore needs matching lines in the other, or its proxy, command or mediator
 * stays registered after dispose.
 */
using UnityEngine;

public class BackPackModule : PrireLin.Managers.Helper.BaseModule
{
    public BackPackModule()
        : base(null)
    {

    }
    protected override void _Start()
    {
        facade.RegisterProxy(new BackPackProxy());
        facade.RegisterCommand(BackPackCommand.NAME, typeof(BackPackCommand));
        // Within each group the proxy is registered before the mediator, so a mediator that looks
        // up its proxy while registering can already find it.
        facade.RegisterMediator(new BackPackMediator(_data));

        facade.RegisterProxy(new RareWearProxy());
        facade.RegisterCommand(RareWearCommand.NAME, typeof(RareWearCommand));
        facade.RegisterMediator(new RareWearMediator(_data));

        facade.RegisterProxy(new RareWeaponProxy());
        facade.RegisterCommand(RareWeaponCommand.NAME, typeof(RareWeaponCommand));
        facade.RegisterMediator(new RareWeaponMediator(_data));

        facade.RegisterProxy(new FashionProxy());
        facade.RegisterCommand(FashionCommand.NAME, typeof(FashionCommand));
        facade.RegisterMediator(new FashionMediator(_data));
    }
    protected override void _Dispose()
    {
        facade.RemoveProxy(BackPackProxy.NAME);
        facade.RemoveMediator(BackPackMediator.NAME);
        facade.RemoveCommand(BackPackCommand.NAME);

        facade.RemoveProxy(RareWearProxy.NAME);
        facade.RemoveMediator(RareWearMediator.NAME);
        facade.RemoveCommand(RareWearCommand.NAME);

        facade.RemoveProxy(RareWeaponProxy.NAME);
        facade.RemoveMediator(RareWeaponMediator.NAME);
        facade.RemoveCommand(RareWeaponCommand.NAME);

        facade.RemoveProxy(FashionProxy.NAME);
        facade.RemoveMediator(FashionMediator.NAME);
        facade.RemoveCommand(FashionCommand.NAME);

    }
}
