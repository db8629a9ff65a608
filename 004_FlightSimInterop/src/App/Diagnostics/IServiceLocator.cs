/*
 * Resolves a typed service by key, or maps one key to another.
 */
namespace App.Diagnostics {
internal interface IServiceLocator {
T Resolve<T>(string key); string ResolveKey(string key); }}
