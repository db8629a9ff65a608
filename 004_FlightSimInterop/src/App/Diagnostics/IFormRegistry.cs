/*
 * Registers forms by name, each built either with new() or by a given factory.
 */
using System;
using System.Windows.Forms;
using CyvoTor;


namespace App.Diagnostics {
internal interface IFormRegistry {
void RegisterForm<T>(string name)where T:Form,new(); void RegisterForm<T>(string name,Func<T> factory)where T:Form ; }}
