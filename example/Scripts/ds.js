// The client calls that the DS helpers' markup makes: DS.Ajax.Submit posts a url (with a form's
// fields when given) and puts the html of a JSON success into #content, or shows its errorMsg.
var DS = {
    Ajax: {
        Submit: function (url, form) {
            var request = new XMLHttpRequest();
            request.open("POST", url);
            request.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            request.onload = function () { DS.Ajax.OnSuccess(JSON.parse(request.responseText)); };
            request.onerror = DS.Ajax.OnFailure;
            request.send(form ? new URLSearchParams(new FormData(form)).toString() : "");
        },
        OnSuccess: function (result) {
            if (result.resultMessage === "success")
                document.getElementById("content").innerHTML = result.html;
            else
                alert(result.errorMsg);
        },
        OnFailure: function () {
            alert("The request failed.");
        }
    }
};

var Utils = {
    showConfirmationMessage: function (message, action) {
        if (confirm(message))
            action();
    }
};
