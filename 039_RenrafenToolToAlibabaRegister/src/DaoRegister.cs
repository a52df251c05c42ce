/*
 * Supplies an IRegisterBase whose AddRegister leaves the Autofac ContainerBuilder unchanged and
 * adds no data-access registrations.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ToAlibaba.Register
{
    public class DaoRegister : IRegisterBase
    {
        public DaoRegister() { }

        public void AddRegister(ContainerBuilder builder)
        {
           
        }
    }
}
