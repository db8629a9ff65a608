/*
 * Configuration item that reports whether it is configured, applies itself, compares itself with
 * another object and writes itself as XML.
 */
namespace App.Diagnostics {
internal interface IConfigurable {
bool IsConfigured();
void Apply();
bool Matches(object other);
System.Xml.Linq.XElement ToXml(); }}
