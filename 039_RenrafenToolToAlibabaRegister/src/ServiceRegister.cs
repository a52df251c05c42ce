/*
 * Provides an IRegisterBase whose AddRegister adds no service registrations to the builder.
 */
using Autofac;
using Autofac.Builder;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ToAlibaba.Register
{
    public class ServiceRegister : IRegisterBase

    {
        public void AddRegister(ContainerBuilder builder)
        {
           
        }
    }
}
