/*
 * Each HTTP verb comes in two forms. The *Async form takes a callback receiving the result type
 * and returns an HttpWebRequest, while the plain form returns the result type directly. AsPost and
 * AsGet take the method name as a string.
 */
namespace App.Errors
{
	internal interface IHttp
	{
		/// <summary>
		/// Only the *Async members expose the underlying HttpWebRequest; the result reaches the
		/// caller through the action callback.
		/// </summary>
		System.Net.HttpWebRequest DeleteAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		System.Net.HttpWebRequest GetAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		System.Net.HttpWebRequest HeadAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		System.Net.HttpWebRequest OptionsAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		System.Net.HttpWebRequest PostAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		System.Net.HttpWebRequest PutAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		System.Net.HttpWebRequest PatchAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		System.Net.HttpWebRequest MergeAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action);

		/// <summary>
		/// httpMethod is an arbitrary string, so verbs beyond the named methods can be sent.
		/// </summary>
		System.Net.HttpWebRequest AsPostAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action, string httpMethod);

		System.Net.HttpWebRequest AsGetAsync(System.Action<_dGLVItz7ujVdktfudCaLkPVnIuX> action, string httpMethod);

		_dGLVItz7ujVdktfudCaLkPVnIuX Delete();

		_dGLVItz7ujVdktfudCaLkPVnIuX Get();

		_dGLVItz7ujVdktfudCaLkPVnIuX Head();

		_dGLVItz7ujVdktfudCaLkPVnIuX Options();

		_dGLVItz7ujVdktfudCaLkPVnIuX Post();

		_dGLVItz7ujVdktfudCaLkPVnIuX Put();

		_dGLVItz7ujVdktfudCaLkPVnIuX Patch();

		_dGLVItz7ujVdktfudCaLkPVnIuX Merge();

		_dGLVItz7ujVdktfudCaLkPVnIuX AsPost(string httpMethod);

		_dGLVItz7ujVdktfudCaLkPVnIuX AsGet(string httpMethod);
	}
}
