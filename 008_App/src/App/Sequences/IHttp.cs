/*
 * Sends HTTP requests with one member pair per verb. The Async form takes an Action over
 * _beqclehj5v9wcy5FkoTcOBcQZJc and returns an HttpWebRequest. The plain form returns
 * _beqclehj5v9wcy5FkoTcOBcQZJc directly. AsPost and AsGet, in both forms, also take an httpMethod
 * string, so a caller names the verb as text instead of choosing a fixed member.
 */
using System;
using System.Net;
namespace App.Sequences
{
    internal interface IHttp
    {
        HttpWebRequest DeleteAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest GetAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest HeadAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest OptionsAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest PostAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest PutAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest PatchAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest MergeAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action);
        HttpWebRequest AsPostAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action, string httpMethod);
        HttpWebRequest AsGetAsync(Action<_beqclehj5v9wcy5FkoTcOBcQZJc> action, string httpMethod);
        _beqclehj5v9wcy5FkoTcOBcQZJc Delete();
        _beqclehj5v9wcy5FkoTcOBcQZJc Get();
        _beqclehj5v9wcy5FkoTcOBcQZJc Head();
        _beqclehj5v9wcy5FkoTcOBcQZJc Options();
        _beqclehj5v9wcy5FkoTcOBcQZJc Post();
        _beqclehj5v9wcy5FkoTcOBcQZJc Put();
        _beqclehj5v9wcy5FkoTcOBcQZJc Patch();
        _beqclehj5v9wcy5FkoTcOBcQZJc Merge();
        _beqclehj5v9wcy5FkoTcOBcQZJc AsPost(string httpMethod);
        _beqclehj5v9wcy5FkoTcOBcQZJc AsGet(string httpMethod);
    }
}
