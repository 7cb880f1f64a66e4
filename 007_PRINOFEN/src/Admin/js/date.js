// Date fields of the admin forms: onclick="setday(this)" asks for a date (yyyy-MM-dd) and writes
// it into the box; an empty box proposes today's date.
function setday(input) {
    var d = new Date();
    var today = d.getFullYear() + "-" + ("0" + (d.getMonth() + 1)).slice(-2) + "-" + ("0" + d.getDate()).slice(-2);
    var value = prompt("请输入日期 (yyyy-MM-dd)", input.value || today);
    if (value == null) return;
    if (/^\d{4}-\d{1,2}-\d{1,2}( \d{1,2}:\d{1,2}(:\d{1,2})?)?$/.test(value)) {
        input.value = value;
    } else {
        alert("日期格式不正确");
    }
}
