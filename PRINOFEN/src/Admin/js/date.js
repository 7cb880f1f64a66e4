// Date fields of the admin forms: onclick="setday(this)" asks for a date (yyyy-MM-dd) and writes
// it into the box.
function setday(input) {
    var value = prompt("请输入日期 (yyyy-MM-dd)", input.value);
    if (value != null) input.value = value;
}
