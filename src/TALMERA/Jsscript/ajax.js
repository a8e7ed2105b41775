// Called by btn_search before it posts back: a PID search needs a PID.
function chk() {
    if (document.getElementById("txt_pid").value == "") {
        alert("Please enter a PID.");
        return false;
    }
    return true;
}
